/*
 * Looks up an employee number by domain user name in the employee table.
 */
using System.Data;
using MinoLix.DataBaseClient;
using System.Data.SqlClient;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;
using MinoLix.Util.DS;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.Common;

namespace MinoLix.frameworkCommon.DAL
{
    public class ADLoginDAL : DAOBase
    {
        /// <summary>
        /// 数据源
        /// </summary>
        public ADLoginDAL()
        {
        }

        public void GetUserIDAccordclientName(string clientName, out string UserID)
        {
            // UserID stays empty when no row matches, so callers test for an empty string. With
            // several matches, the first row returned wins.
            UserID = string.Empty;
            string query = SqlUtil.GetSelSql("员工编号", "员工表", "域用户名称=@clientName");
            this.ParamList.Clear();
            this.ParamList.Add("@clientName",clientName);
            DataSet ds = this.DataAccess.GetDBDataSet(CommandType.Text, query, this.ParamList);
            if (!DataSetUtil.IsNullOrEmpty(ds))
            {
                UserID = ds.Tables[0].Rows[0][0].ToString();
            }
           
        }
    }
}
