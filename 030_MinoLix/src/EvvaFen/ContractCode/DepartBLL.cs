/*
 * Looks up a department's short code: the 部门代码 of the first 部门表 row whose 部门编号 matches, or empty
 * when no row matches.
 */
using System;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using System.Data;
namespace MinoLix.EvvaFen.ContractCode
{
    internal class DepartBLL
    {
        #region 构造函数.

        IEMDataAccess dataAccess;
        /// <summary>
        /// The field is assigned before the null check, but the constructor still throws
        /// ArgumentNullException, so no instance exists without a data access object.
        /// </summary>
        public DepartBLL(IEMDataAccess dataAccess)
        {
            this.dataAccess = dataAccess;
            if (dataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess dataAccess 数据访问对象为空");
            }
        }
        #endregion

        #region  得到部门简称...

        /// <summary>
        /// Entry point over GetDepartShortId; the number generator uses the result as the prefix of
        /// a new contract number.
        /// </summary>
        internal string GetDepartShortIdByDepartFullId(string departId)
        {
            return GetDepartShortId(departId);
        }

        private string GetDepartShortId(string departId)
        {
            string sql = SqlUtil.GetSelSql("*", "部门表", "部门编号=@部门编号");
             var pl = new EMParameterList();
              pl.Clear();
              pl.Add("@部门编号", departId);
            DataSet ds = dataAccess.GetDBDataSet(sql, pl);
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return string.Empty;
            }
            return ds.Tables[0].Rows[0]["部门代码"].ToString();
        }
                                          
        #endregion
    }
}
