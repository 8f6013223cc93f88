/*
 * Reads rows for a module from the validation and calc-validation views, filtered by an integer
 * GNID, using DaoService.GetDBDataSet. It also reads any table with a caller-written condition and
 * looks up the link between a master GNID and a detail GNID. Most methods empty the shared
 * ParamList before adding their own parameters, so values from an earlier call on this instance
 * are not sent again.
 */
using System;
using MinoLix.DA;
using MinoLix.Util;
using MinoLix.Util.Str;
using System.Data;

namespace ContractMgrService.ModSavingValidation
{
    public class ModSavingValidationDAO : DAOBase
    {
        /// <summary>
        /// 获取所有验证项
        /// </summary>
        public DataSet GetConfig(int gnid)
        {
            string sql = SqlUtil.GetSelSql("*", "EMModSavingValidationConfigView", "GNID=@GNID");
            ParamList.Clear();
            ParamList.Add("@GNID", gnid);

            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 获取的数据
        /// </summary>
        public DataSet GetModuleData(String tableName, String whereStr)
        {
            // whereStr is placed into the SQL text as given, and ParamList is then emptied, so no
            // parameter values go with this query; any values have to be written into whereStr
            // already.
            string sql = SqlUtil.GetSelSql("*", tableName, whereStr);
            ParamList.Clear();
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 按参数条件获取的数据
        /// </summary>
        public DataSet GetModuleData(String tableName, String whereStr, MinoLix.DataBaseClient.EMParameterList paramList)
        {
            // This overload sends the caller's paramList and leaves the shared ParamList as it is.
            string sql = SqlUtil.GetSelSql("*", tableName, whereStr);
            return DaoService.GetDBDataSet(sql, paramList);
        }

        public DataSet GetCalcConfig(int gnid)
        {
            // The filter column is SponsorGNID, not GNID, although the parameter is still named
            // @GNID.
            string sql = SqlUtil.GetSelSql("*", "EMModSavingCalcValidationView", "SponsorGNID=@GNID");
            ParamList.Clear();
            ParamList.Add("@GNID", gnid);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        public DataRow GetMasterDetailMap(int m_gnid, int d_gnid)
        {
            string sql = SqlUtil.GetSelSql("*", "EMSysModuleDetailConfig", "MasterTableGNID=@mgnid and DetailTableGNID=@dgnid");
            ParamList.Clear();
            ParamList.Add("@mgnid", m_gnid);
            ParamList.Add("@dgnid", d_gnid);
            DataSet ds = DaoService.GetDBDataSet(sql, ParamList);
            // When no row matches, the method returns null, not an empty row. When several rows
            // match, only the first one is returned.
            if (ds.IsEmptyRows())
            {
                return null;
            }
            return ds.Tables[0].Rows[0];
        }
    }
}
