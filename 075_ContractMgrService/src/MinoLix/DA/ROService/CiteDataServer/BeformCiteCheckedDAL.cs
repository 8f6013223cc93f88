/*
 * Database access for cite data, built on the dataAccessIntf and paraList members inherited from
 * DataAccessBase. One method runs caller-supplied SQL with caller-supplied parameters. The other
 * builds a filtered select on EMCiteDataSearchConditionConfig for one sponsor function and field.
 */
using MinoLix.BL.ROService.CiteDataServer;
using ContractMgrService.ROService.Common;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.EMData;
using MinoLix.Util.Str;
using Mirono.DEO;
namespace MinoLix.DA.ROService.CiteDataServer
{
    /// <summary>
    /// 数据回写数据库操作
    /// </summary>
    public class BeformCiteCheckedDAL : DataAccessBase
    {
        /// <summary>
        /// 获取引用数据
        /// </summary>
        /// <param name="searchParaList">查询参数集</param>
        /// <param name="strSql">查询语句</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public DataSet GetCiteData(EMParameterList searchParaList, string strSql)
        {
            // The SQL and parameter list pass straight through. This method builds nothing itself.
            return this.dataAccessIntf.GetDBDataSet(strSql, searchParaList);
        }

        /// <summary>
        /// 获取EMCiteDataSearchConditionConfig
        /// </summary>
        /// <param name="SponsorGNID"></param>
        /// <param name="SponsorFieldName"></param>
        /// <returns></returns>
        public DataSet GetEMCiteDataSearchConditionConfig(int SponsorGNID, string SponsorFieldName)
        {
            string strSql = SqlUtil.GetSelSql("*", "EMCiteDataSearchConditionConfig", "SponsorGNID=@SponsorGNID and SponsorFieldName=@SponsorFieldName");
            // Clears the inherited list first, so only these two parameters go with the query even
            // if an earlier call on this instance filled it.
            this.paraList.Clear();
            this.paraList.Add("@SponsorGNID", SponsorGNID);
            this.paraList.Add("@SponsorFieldName", SponsorFieldName);
            return dataAccessIntf.GetDBDataSet(strSql, paraList);
        }
    }
}
