/*
 * Reads employee and user-role data as DataSets: lookups by employee, post or department number
 * from 员工视图, and user lists from PopedomView. Every method that passes ParamList, shared from
 * DAOBase, clears it first, so each query binds only its own values. GetEmpInfoByPostId builds its
 * filter as SQL text instead of using parameters. Some queries go through DaoService and others
 * through DataAccess.
 */
using System;
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.DS;

namespace MinoLix.EMRemindConfig.Web.WebDal
{
    public class EmployeeDAO : DAOBase
    {
        /// <summary>
        /// 通过员工编号得到员工信息记录集
        /// </summary>
        /// <param name="EmpId">员工编号</param>
        /// <returns></returns>
        public DataSet GetEmpInfoById(string EmpId)
        {
            // Only rows with 在职标志=1 are returned; the ID is bound as @EmpId rather than written
            // into the SQL text.
            string strSql = SqlUtil.GetSelSql("*", "员工视图", "在职标志=1 and 员工编号 = @EmpId");
            ParamList.Clear();
            ParamList.Add("@EmpId", EmpId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }


        /// <summary>
        /// 根据岗位编号获取某个岗位下的所有员工信息
        /// </summary>
        /// <param name="postId"></param>
        /// <returns></returns>
        public DataSet GetEmpInfoByPostId(string postId)
        {
            DataSet ds = new DataSet();
            // A null or empty postId returns null, not an empty DataSet, so callers must check for
            // null.
            if (string.IsNullOrEmpty(postId))
            {
                return null;
            }

            // The list branch is taken only when a comma appears after the first character. A
            // single value, or one whose only comma comes first, goes to the single-match branch.
            if (postId.LastIndexOf(',') > 0)
            {
                string orSql = string.Empty;
                string[] postIdList = postId.Split(',');
                for (int i = 0; i < postIdList.Length; i++)
                {
                    // Each ID becomes a substring match with single quotes doubled. For example,
                    // "P1,P2" gives "  岗位编号 like '%P1%' or  岗位编号 like '%P2%' or".
                    orSql += "  岗位编号 like '%" + postIdList[i].Replace("'", "''") + "%' or";
                }
                // Cutting the last two characters removes the trailing "or".
                postId = orSql.Substring(0, orSql.Length - 2);
            }
            else
            {
                postId = "岗位编号 like '%" + postId.Replace("'", "''") + "%'";
            }

            // Only rows with 在职标志=1 and 是否参与审签=1 are returned. The post clause is wrapped in
            // parentheses so its ORs stay separate from these two conditions.
            string sql = string.Format(" select 员工编号,姓名,部门编号,部门名称,岗位编号,岗位名称 from 员工视图 where 在职标志=1 and 是否参与审签=1 and  (" + postId + ")");
            ds = DaoService.GetDBDataSet(sql, null);
            return ds;
        }


        /// <summary>
        /// 通过员工编号查询员工姓名
        /// </summary>
        /// <param name="EmpId">员工编号</param>
        /// <returns></returns>
        public string GetEmployeeName(string EmpId)
        {
            string empName = string.Empty;
            string sql = SqlUtil.GetSelSql("姓名", "员工视图", "在职标志=1 and 员工编号 = @EmpId");
            ParamList.Clear();
            ParamList.Add("@EmpId", EmpId);

            // When no row matches, the result is an empty string; otherwise only the first row's
            // 姓名 is used.
            DataSet ds = DataAccess.GetDBDataSet(sql, ParamList);
            if (!ds.IsEmptyRows())
                empName = ds.Tables[0].Rows[0]["姓名"].ToString();
            return empName;
        }

        /// <summary>
        /// 根据部门编号返回该部门的所有员工编号
        /// </summary>
        /// <param name="departId">部门编号</param>
        /// <returns></returns>
        public DataSet GetEmployeeByDepartmentId(string departId)
        {
            string sql = SqlUtil.GetSelSql("*", "员工视图", "在职标志=1 and 部门编号 = @DepartId");
            ParamList.Clear();
            ParamList.Add("@DepartId", departId);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 根据部门查询用户角色视图
        /// </summary>
        /// <returns></returns>
        public DataSet GetUserPopeDom(string departmentName)
        {
            string sql = string.Empty;
            
            if (!String.IsNullOrEmpty(departmentName))
            {
                ParamList.Clear();
                System.Text.StringBuilder inList = new System.Text.StringBuilder();
                string[] departIds = departmentName.Split(',');
                for (int i = 0; i < departIds.Length; i++)
                {
                    // Each entry is trimmed and, if wrapped in single quotes, unwrapped with
                    // doubled quotes turned back into one. So "D1,D2" and "'D1','D2'" bind the
                    // same values.
                    string departId = departIds[i].Trim();
                    if (departId.Length > 1 && departId.StartsWith("'") && departId.EndsWith("'"))
                    {
                        departId = departId.Substring(1, departId.Length - 2).Replace("''", "'");
                    }
                    // Each value gets its own numbered parameter. For example, two entries give
                    // 部门编号 in (@DepartId0,@DepartId1).
                    string paramName = "@DepartId" + i;
                    if (inList.Length > 0)
                    {
                        inList.Append(",");
                    }
                    inList.Append(paramName);
                    ParamList.Add(paramName, departId);
                }
                sql = SqlUtil.GetSelSql("UserID,UserName,部门编号 AS DepartmentID,部门名称 as DepartmentName", "PopedomView", "部门编号 in (" + inList.ToString() + ")");
                return DataAccess.GetDBDataSet(sql, ParamList);
            }
            else
            {
                // With no department given, the query has no filter and returns every row of
                // PopedomView.
                sql = SqlUtil.GetSelSql("UserID,UserName,部门编号 AS DepartmentID,部门名称 as DepartmentName", "PopedomView");
            }

            return DataAccess.GetDBDataSet(sql , null);
        }

        /// <summary>
        ///查询用户角色视图
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllUserPopeDom(string strWhere)
        {
            string sql = "";

            // A non-empty strWhere is used as the condition text as given; null or empty returns
            // every row.
            if (string.IsNullOrEmpty(strWhere))
            {
                sql = SqlUtil.GetSelSql("USERID as  员工编号,USERNAME as 姓名,岗位编号,岗位名称,部门编号", "PopedomView");
            }
            else
            {
                sql = SqlUtil.GetSelSql("USERID as  员工编号,USERNAME as 姓名,岗位编号,岗位名称,部门编号", "PopedomView", strWhere);
            }


            return DataAccess.GetDBDataSet(sql, null);
        }


        /// <summary>
        /// 根据员工编号，查员工姓名
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetUserName(string strWhere)
        {
            // strWhere is passed through as the condition text, and no parameters are bound.
            string sql = SqlUtil.GetSelSql("姓名,员工编号", "员工视图", strWhere);
            return DataAccess.GetDBDataSet(sql, null);
        }
    }
}
