/*
 * Reads employee records: GetEmployeeViewInfo selects every column from the 员工视图 view for rows
 * whose 员工编号 equals the given user id, and returns them as a DataSet.
 */
using MinoLix.DA;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.frameworkCommon.DAL
{
    public class EMDepartAndEmployeeDAL : DAOBase
    {
        public EMDepartAndEmployeeDAL()
            : base()
        {
        }


        /// <summary>
        /// 获取员工视图信息
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="ds"></param>
        public void GetEmployeeViewInfo(string userID, out DataSet ds)
        {
            // 取用户信息
            string strselsql = SqlUtil.GetSelSql("*", "员工视图", "员工编号=@userId");

            // The inherited ParamList is cleared first so that only @userId reaches the query.
            this.ParamList.Clear();
            this.ParamList.Add("@userId", userID);

            // 取员工记录集
            ds = this.DataAccess.GetDBDataSet(strselsql, this.ParamList);
        }
    }
}
