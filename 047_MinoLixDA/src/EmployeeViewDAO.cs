/*
 * Reads employee rows from the employee views: staff holding any of a list of posts, all active
 * staff, one active employee, an empty column schema, and approvers in the same department as a
 * given user. Every parameterised query clears the inherited ParamList, fills it, and passes it
 * with SQL built by SqlUtil.GetSelSql to DaoService. ParamList is therefore shared state between
 * calls on one instance.
 */
using System;
using MinoLix.Util.Str;
using System.Data;

namespace MinoLix.DA
{
    /// <summary>
    /// 员工视图DAO
    /// </summary>
    public class EmployeeViewDAO : DAOBase
    {
        /// <summary>
        /// View name that GetEmpForPostId reads in place of 员工视图.
        /// </summary>
        private const string JoinApproveUserView = "参与审批员工视图";
        #region 获取岗位下员工信息

        /// <summary>
        /// 获取多个岗位下的员工
        /// </summary>
        /// <param name="postIdList">岗位列表</param>
        /// <returns>多个岗位下的员工信息</returns>
        public DataSet GetEmpInfoByPostId(string postIdList)
        {
            string postSql = "";//单个岗位SQL
            // Each comma-separated item becomes its own LIKE parameter wrapped in %, so a row
            // matches when its 岗位编号 contains any item as a substring; an empty input still splits
            // into one item, giving the pattern "%%".
            string[] postIds = postIdList.Split(new char[] { ',' });//准备SQL参数
            ParamList.Clear();
            int postIndex = 0;
            foreach (string postItem in postIds)
            {
                postSql += " 岗位编号 LIKE @postId" + postIndex + " OR";
                ParamList.Add("@postId" + postIndex, "%" + postItem + "%");
                postIndex++;
            }
            char[] charToTrim = { 'O', 'R' };
            // Strips the trailing OR: for "P1,P2" the text ends "…LIKE @postId1 OR" and becomes
            // "…LIKE @postId1 ", with @postId0=%P1% and @postId1=%P2%; the space before each OR
            // stops the trim there.
            postSql = postSql.TrimEnd(charToTrim);
            string empSql = SqlUtil.GetSelSql("员工编号,姓名,岗位编号,岗位名称,部门名称,部门编号", "员工视图",
                 "是否参与审签=1 AND 在职标志=1 AND (" + postSql + ")");
            return this.DaoService.GetDBDataSet(empSql, ParamList);
        }

        /// <summary>
        /// 获取多个岗位下的员工
        /// </summary>
        /// <param name="postIdList">岗位列表</param>
        /// <returns>多个岗位下的员工信息</returns>
        public DataSet GetEmpForPostId(string postIdList)
        {
            string postSql = "";//单个岗位SQL
            string[] postIds = postIdList.Split(new char[] { ',' });//准备SQL参数
            ParamList.Clear();
            int postIndex = 0;
            foreach (string postItem in postIds)
            {
                postSql += " 岗位编号 LIKE @postId" + postIndex + " OR";
                ParamList.Add("@postId" + postIndex, "%" + postItem + "%");
                postIndex++;
            }
            char[] charToTrim = { 'O', 'R' };
            postSql = postSql.TrimEnd(charToTrim);
            // Same post filter as GetEmpInfoByPostId, read from the view named by
            // JoinApproveUserView.
            string empSql = SqlUtil.GetSelSql("员工编号,姓名,岗位编号,岗位名称,部门名称,部门编号", JoinApproveUserView,
                 "是否参与审签=1 AND 在职标志=1 AND (" + postSql + ")");
            return this.DaoService.GetDBDataSet(empSql, ParamList);
        }
        /// <summary>
        /// 获取在职员工
        /// </summary>
        /// <returns>多个部门的人员</returns>
        public DataSet GetAllEmpInfoInPost()
        {
            // No post or approval filter here, only the active flag.
            string empSql = SqlUtil.GetSelSql("员工编号,姓名,岗位编号,岗位名称,部门名称,部门编号", "员工视图",
                "在职标志=1");
            return this.DaoService.GetDBDataSet(empSql, null);
        }

        /// <summary>
        /// 获取架构
        /// </summary>
        /// <returns></returns>
        public DataSet GetSchema()
        {
            // 1=2 never holds, so the result has the view's columns and no rows.
            string sql = SqlUtil.GetSelSql("*", "员工视图", "1=2");
            return this.DaoService.GetDBDataSet(sql, null);
        }

        #endregion
        #region 获取员工个人信息
        /// <summary>
        /// 获取员工个人信息
        /// </summary>
        /// <param name="userID">员工编号</param>
        /// <returns> 员工个人信息</returns>
        public DataSet GetEmployeeInfo(string userID)
        {
            // Only active employees are returned; an inactive or unknown id gives an empty table.
            string empSql = SqlUtil.GetSelSql("*", "员工视图", "员工编号=@userID AND 在职标志=1");
            ParamList.Clear();
            ParamList.Add("@userID", userID);
            return this.DaoService.GetDBDataSet(empSql, ParamList);
        }

        #region 获取第一步骤相同部门里的审批人
        /// <summary>
        /// 获取第一步骤里相同部门里的审批人
        /// </summary>
        /// <param name="postIDList">审批岗位编号</param>
        /// <param name="userID">登录者编号</param>
        /// <returns>人员用户名</returns>
        public DataSet GetFirstSameDepChoose(string postIDList, string userID)
        {

            // First query: the department of the given active user, read as a single value.
            string empSql = SqlUtil.GetSelSql("部门编号", "员工表", "员工编号=@userID AND 在职标志=1");
            ParamList.Clear();
            ParamList.Add("@userID", userID);
            string depID = (string)this.DaoService.ExecuteScalar(CommandType.Text, empSql, ParamList);

            // The whole postIDList string is one pattern here, not split by commas as in
            // GetEmpInfoByPostId.
            string sqlPost = "%" + postIDList + "%";
            // Second query: active approval participants in that department whose 岗位编号 contains
            // the pattern, excluding the user themself.
            string empSql2 = SqlUtil.GetSelSql("员工编号", "员工表", "岗位编号 LIKE @postList AND 部门编号 = @depID AND 在职标志=1 AND 员工编号<>@userID AND 是否参与审签=1");
            ParamList.Clear();
            ParamList.Add("@postList", sqlPost);
            ParamList.Add("@depID", depID);
            ParamList.Add("@userID", userID);
            return this.DaoService.GetDBDataSet(CommandType.Text, empSql2, ParamList);
        }
        #endregion

    }
        #endregion

}
