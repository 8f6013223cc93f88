/*
 * Data access for the search-session table and two lookups used with it: storing a condition XML
 * under a GUID, reading the SysModuleList row for a function number, and reading a staff member's
 * row from 员工视图. Each method clears the inherited ParamList before adding its own parameters, so
 * values from an earlier call on the same instance are not sent again.
 */
using System;

using System.Data;

using MinoLix.DataBaseClient;
using MinoLix.DalraNix;
using MinoLix.Util.Str;
namespace MinoLix.EMFastReportDataLib.DAL
{
   /// <summary>
   /// 查询条件对象相关SQL
   /// </summary>
    public class EMSessionDAL:FRDataAccessBase
    {
        /// <summary>
        /// 存储查询条件数据
        /// </summary>
        /// <param name="GUID">系统GUID</param>
        /// <param name="searchData">查询条件数据</param>
        /// <returns>是否存储成功</returns>
        public bool SaveSearchCondition(string GUID, string searchData)
        {
            // Starts false and becomes true only after ExecuteNonQuery returns; any exception is
            // swallowed, so a failed insert shows up solely as the false result.
            bool flag = false;
            try
            {
                string sql = SqlUtil.GetInsertsql("EMSession", "GUID,EMSessionXML,CreateTime", "@GUID,@SearchData,@DateTime");
                ParamList.Clear();
                ParamList.Add("@GUID", GUID);
                ParamList.Add("@SearchData", searchData);
                ParamList.Add("@DateTime", DateTime.Now);
                dataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList);
                flag = true;
            }
            catch (Exception)
            {
            }
            return flag;
        }
        /// <summary>
        /// 根据功能编号取菜单表数据
        /// </summary>
        /// <param name="funID">功能编号</param>
        /// <returns>返回菜单数据信息</returns>
        public DataSet GetSysModuleListData(int funID)
        {
            // No try/catch here, so database errors reach the caller, unlike the other two
            // methods.
            string sql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@funID");
            ParamList.Clear();
            ParamList.Add("@funID", funID);
            return dataAccess.GetDBDataSet(sql, ParamList);
        }
        /// <summary>
        /// 根据员工编号获取部门信息
        /// </summary>
        /// <param name="userID">员工编号</param>
        /// <returns></returns>
        public DataSet GetDeptInfo(string userID)
        {
            // Stays null when the query throws, so callers get null rather than an exception.
            DataSet ds = null;
            try
            {
                string sql = SqlUtil.GetSelSql("*", "员工视图", "员工编号=@userId");
                ParamList.Clear();
                ParamList.Add("@userId", userID);
                ds = dataAccess.GetDBDataSet(sql, ParamList);
            }
            catch (Exception)
            {
            }
            return ds;
        }
    }
}
