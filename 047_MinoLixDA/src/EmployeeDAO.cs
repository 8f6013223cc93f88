/*
 * Reads employee data for workflow code: post codes, employee details for one ID or a
 * comma-separated ID list, employees by post, duty text, permission to start a workflow, and the
 * smallest approval time limit across several users' posts. Each parameterised query clears the
 * inherited ParamList, adds its own parameters and passes SQL built by SqlUtil.GetSelSql to
 * DaoService, so all methods of one instance share one parameter list. ID lists go through
 * AddIdListParams, which turns them into numbered parameters for an IN clause. GetApproveTimeLimit
 * chains two queries, from employees to posts and then from posts to time limits.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using MinoLix.DA.WorkFlow;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.DA
{
    /// <summary>
    /// 员工表主要用于工作流需要从员工表取得数据的地方
    /// </summary>
    public class EmployeeDAO : DAOBase
    {
        /// <summary>
        /// 从员工表中获取岗位信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetPostInfoFromEmp()
        {
            // DISTINCT merges employees who share a post into one row, and only active staff
            // (在职标志=1) who have a post are counted.
            string sqlText = SqlUtil.GetSelSql("DISTINCT 岗位编号", "员工表", "在职标志=1 and 岗位编号 IS NOT NULL");
            ParamList.Clear();
            return DaoService.GetDBDataSet(sqlText, ParamList);
        }

        public DataSet LXG_GetPostInfoFromEmp()
        {
            string sqlText = SqlUtil.GetSelSql("岗位编号", "员工表", "在职标志=1 and 岗位编号 IS NOT NULL and 在职标志=@Openflag");
            ParamList.Clear();
            ParamList.Add("@Openflag", 1);
            return DaoService.GetDBDataSet(sqlText, ParamList);
        }

        /// <summary>
        /// 从员工表中获取岗位信息,除去一个人编号，
        /// </summary>
        /// <param name="userID">要排除的人员编号</param>
        /// <returns></returns>
        public DataSet GetPostInfoExcludeStarter(string userID)
        {
            // Non-distinct post list that leaves out the row whose 员工编号 equals userID.
            string sqlText = SqlUtil.GetSelSql("岗位编号", "员工表", "在职标志=1 and 岗位编号 IS NOT NULL and 在职标志=@Openflag and 员工编号<>@userID");
            ParamList.Clear();
            ParamList.Add("@Openflag", 1);
            ParamList.Add("@userID", userID);
            return DaoService.GetDBDataSet(sqlText, ParamList);
        }
        /// <summary>
        /// 从员工表中获取岗位信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetPostInfoFromEmp(string PrincipalId)
        {
            // Distinct version of the exclusion query. The posts of PrincipalId still appear if
            // another active employee holds the same post.
            string sqlText = SqlUtil.GetSelSql("DISTINCT 岗位编号", "员工表", "在职标志=1 and 岗位编号 IS NOT NULL AND 员工编号<>@PrincipalId");
            ParamList.Clear();
            ParamList.Add("@PrincipalId", PrincipalId);
            return DaoService.GetDBDataSet(sqlText, ParamList);
        }

        /// <summary>
        /// 根据员工编号获取员工信息
        /// </summary>
        /// <param name="EmpId"></param>
        /// <returns></returns>
        public DataSet GetEmpInfoById(string EmpId)
        {
            // Creating a GeneralTableDAO runs an empty select on 员工表 to read its columns.
            // PlainFields drops byte[] columns, so no binary data is fetched.
            GeneralTableDAO gtd = new GeneralTableDAO("员工表");
            string fields = gtd.PlainFields.EMJoin(",");
            string sqlText = SqlUtil.GetSelSql(fields, "员工表", "在职标志=1 and 员工编号 = @EmpId");
            ParamList.Clear();
            ParamList.Add("@EmpId", EmpId);
            return DaoService.GetDBDataSet(sqlText, ParamList);
        }

        /// <summary>
        /// Counts active rows for EmpId that may start a workflow. A result of 0 means the employee
        /// is either not allowed or not found, and the scalar is cast straight to int.
        /// </summary>
        public int GetEmpInfoLaunchWF(string EmpId)
        {
            string sqlText = SqlUtil.GetSelSql("count(*)", "员工表", "在职标志=1 and 员工编号 = @EmpId and 是否允许发起流程=1");
            ParamList.Clear();
            ParamList.Add("@EmpId", EmpId);
            return (int)DaoService.ExecuteScalar(CommandType.Text, sqlText, ParamList);
        }

        /// <summary>
        /// 把用 "," 分开的编号列表逐个加入参数列表，返回用 "," 分开的参数名
        /// </summary>
        /// <param name="idList">用 "," 分开的编号列表</param>
        /// <returns></returns>
        private string AddIdListParams(string idList)
        {
            // A null list is treated as empty, and splitting "" gives one empty ID, so the IN
            // clause still gets one parameter. Example: "E01,E02" adds @id0=E01 and @id1=E02 and
            // returns "@id0,@id1". Parameters are only appended, so the caller must clear
            // ParamList first.
            string[] ids = (idList ?? "").Split(',');
            string paramNames = "";
            for (int i = 0; i < ids.Length; i++)
            {
                ParamList.Add("@id" + i, ids[i]);
                paramNames += (i == 0 ? "" : ",") + "@id" + i;
            }
            return paramNames;
        }

        /// <summary>
        /// 根据 员工编号 获取员工信息
        /// </summary>
        /// <param name="empIdList">员工编号列表 用 "," 分开员工编号</param>
        /// <returns></returns>
        public DataSet GetEmpInfoByIdList(string empIdList)
        {
            // Clearing must come before AddIdListParams. The IN list is built from parameter
            // names, never from the IDs themselves, and only active employees with 是否参与审签=1 are
            // returned.
            ParamList.Clear();
            string idParams = AddIdListParams(empIdList);
            GeneralTableDAO gtd = new GeneralTableDAO("员工表");
            string fields = gtd.PlainFields.EMJoin(",");
            string sqlText = SqlUtil.GetSelSql(fields, "员工表", "是否参与审签=1 AND 在职标志=1 and 员工编号 IN (" + idParams + ")");
            return DaoService.GetDBDataSet(sqlText, ParamList);
        }

        /// <summary>
        /// 根据 员工编号 获取员工信息，员工信息Excel导入后，
        ///GetEmpInfoByIdList中有部门信息，但是无前后空格，所以有问题，采用视图进行。
        /// </summary>
        /// <param name="empIdList">员工编号列表 用 "," 分开员工编号</param>
        /// <returns></returns>
        public DataSet RetrieveEmpInfoViewByIdList(string empIdList)
        {
            // Reads from 员工视图 instead of 员工表, with a fixed column list that includes department
            // and post names.
            ParamList.Clear();
            string idParams = AddIdListParams(empIdList);
            string sqlText = SqlUtil.GetSelSql("员工编号,部门名称,岗位编号,部门编号,姓名,岗位名称,职务", "员工视图", "是否参与审签=1 and 在职标志=1 and 员工编号 IN (" + idParams + ")");
            return DaoService.GetDBDataSet(sqlText, ParamList);
        }

        /// <summary>
        /// 根据 员工编号 获取员工编号和名称
        /// </summary>
        /// <param name="empIdList">员工编号列表 用 "," 分开员工编号</param>
        /// <returns></returns>
        public DataSet GetEmpNameByIdList(string empIdList)
        {
            ParamList.Clear();
            string idParams = AddIdListParams(empIdList);
            // Unlike the two list queries above, this one has no 是否参与审签 filter, so any active
            // employee in the list is returned.
            string sqlText = SqlUtil.GetSelSql("员工编号,姓名,岗位名称,部门名称", "员工视图", "在职标志=1 and 员工编号 IN (" + idParams + ")");
            return DaoService.GetDBDataSet(sqlText, ParamList);
        }

        /// <summary>
        /// 根据岗位Id取得现有在职员工
        /// </summary>
        /// <param name="postId">岗位编号</param>
        /// <returns></returns>
        public DataSet GetEmpInfoByPostId(string postId)
        {
            // The pattern wraps postId in %, so it matches any 岗位编号 that contains postId anywhere.
            // For example, "P2" matches a multi-post value "P1,P2" and also "P21".
            string sqlText = SqlUtil.GetSelSql("员工编号", "员工表", "在职标志=1 and 是否参与审签=1 and 岗位编号 Like @postId");
            ParamList.Clear();
            ParamList.Add("@postId", "%" + postId + "%");
            return DaoService.GetDBDataSet(sqlText, ParamList);
        }

        /// <summary>
        /// 根据岗位Id取得现有在职员工
        /// </summary>
        /// <param name="postId">岗位编号</param>
        /// <returns></returns>
        public DataSet GetEmpInZhiHuifoByPostId(string postId)
        {
            // Uses the same substring match as GetEmpInfoByPostId, but without the 是否参与审签 filter.
            string sqlText = SqlUtil.GetSelSql("员工编号", "员工表", "在职标志=1 and 岗位编号 Like @postId");
            ParamList.Clear();
            ParamList.Add("@postId", "%" + postId + "%");
            return DaoService.GetDBDataSet(sqlText, ParamList);
        }

        /// <summary>
        /// 取得现有在职员工
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllEmpInfo()
        {
            // This filter column is 在职标志, as in the other queries.
            string sqlText = SqlUtil.GetSelSql("*", "员工表", "在职标志=1");
            return DaoService.GetDBDataSet(sqlText, null);
        }

        /// <summary>
        /// 根据userId 查询员工职务信息
        /// </summary>
        /// <param name="userId">员工编号</param>
        /// <returns></returns>
        public string GetDutyByUserId(string userId)
        {
            string sqlText = SqlUtil.GetSelSql("职务", "员工表", "在职标志=1 and 员工编号 = @EmpId");
            ParamList.Clear();
            ParamList.Add("@EmpId", userId);
            // The scalar is the first column of the first row. Both null and DBNull map to an
            // empty string below, so an unknown employee and an empty duty look the same to the
            // caller.
            object dutyResult = DaoService.ExecuteScalar(CommandType.Text, sqlText, ParamList);

            if (dutyResult != null && dutyResult != DBNull.Value)
            {
                return dutyResult.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 获取当前处理人的最小审批时限
        /// </summary>
        /// <param name="userIDList">员工编号列表 用 "," 分开员工编号</param>
        /// <returns></returns>
        public string GetApproveTimeLimit(string userIDList)
        {
            // userIDList must not be null, because it is split here without the null guard that
            // AddIdListParams has.
            string[] UserID = userIDList.Split(',');
            string sqlText = "";
            //用来装放岗位编号
            string postCodeValue = "";
            ArrayList arratlist = new ArrayList();
            ParamList.Clear();
            // Builds an OR chain: "E01,E02" gives " 员工编号=@userID0 or  员工编号=@userID1", with one
            // parameter per ID.
            for (int i = 0; i < UserID.Length; i++)
            {
                ParamList.Add("@userID" + i, UserID[i]);
                if (i == UserID.Length - 1)
                {
                    sqlText += " 员工编号=@userID" + i;
                }
                else
                {
                    sqlText += " 员工编号=@userID" + i + " or ";
                }
            }
            //通过员工编号找到对应的岗位编号
            string sqlTextPost = SqlUtil.GetSelSql("岗位编号", "员工表", sqlText);
            DataSet getApproveTimeLimitPost = DaoService.GetDBDataSet(sqlTextPost, ParamList);
            //防止一个员工有多个岗位
            foreach (DataRow dataRow in getApproveTimeLimitPost.Tables[0].Rows)
            {
                // Only the first code of a comma-separated 岗位编号 is kept, so "P1,P2" contributes P1
                // and each employee adds one post.
                string[] poid = dataRow["岗位编号"].ToString().Split(',');
                arratlist.Add(poid[0]);
            }

            // If no employee matches, the method returns "0" without querying 岗位表.
            if (arratlist.Count == 0)
            {
                return "0";
            }

            // The employee parameters are cleared so the second query carries only @postID0 to
            // @postIDn. Duplicate posts just repeat inside IN.
            ParamList.Clear();
            for (int k = 0; k < arratlist.Count; k++)
            {
                ParamList.Add("@postID" + k, arratlist[k]);
                if (k == arratlist.Count - 1)
                {
                    postCodeValue += "@postID" + k;
                }
                else
                {
                    postCodeValue += "@postID" + k + ",";
                }
            }

            //通过岗位编号，找到岗位表对应的可操作流程的岗位
            string getLimitTimeSql = SqlUtil.GetSelSql("min(审批时限) as 审批时限", "岗位表", "岗位编号 in(" + postCodeValue + ")");
            DataSet limitTime = DaoService.GetDBDataSet(getLimitTimeSql, ParamList);
            // The aggregate returns one row even when no post matches; its null value becomes an
            // empty string, which the check below turns into "0". Example: limits 3 and 5 give
            // "3".
            string approveTimeLimit = limitTime.Tables[0].Rows[0]["审批时限"].ToString();

            if (string.IsNullOrEmpty(approveTimeLimit))
            {
                approveTimeLimit = "0";
            }
            return approveTimeLimit;
        }

        /// <summary>
        /// 发起人检验权限
        /// </summary>
        /// <param name="EmpId"></param>
        /// <param name="postID"></param>
        /// <returns></returns>
        public DataSet NewCheckAppUser(string EmpId, string postID)
        {
            // Returns rows only when the employee is active, is allowed to start workflows, and
            // has postID as a substring of 岗位编号.
            string sqlText = SqlUtil.GetSelSql("岗位编号", "员工表", "在职标志=1 and 员工编号 = @EmpId and 是否允许发起流程=1 and 岗位编号 like @postID");
            ParamList.Clear();
            ParamList.Add("@EmpId", EmpId);
            ParamList.Add("@postID", "%" + postID + "%");
            return DaoService.GetDBDataSet(sqlText, ParamList);
        }
    }
}
