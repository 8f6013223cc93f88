/*
 * Queries employee and user-permission data from the views 员工视图 and PopedomView. Most lookups keep
 * only rows with 在职标志=1; the two permission queries do not filter on that flag. Values are bound
 * through the inherited ParamList, which each parameterised method clears before filling. Lookups
 * that accept several comma-separated ids build one numbered parameter per item. Results come back
 * as DataSets, except GetEmployeeName, which returns the first name found or an empty string.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Transactions;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using DA = MinoLix.DA;
namespace MinoLix.BaseBusiness
{
    /// <summary>员工
    ///
    /// </summary>
    public class EmployeeDAO : DA.DAOBase
    {
        /// <summary>取得员工信息
        ///
        /// </summary>
        /// <param name="EmpId"></param>
        /// <returns></returns>
        public DataSet GetEmpInfoById(String EmpId)
        {
            string sql = SqlUtil.GetSelSql("*", "员工视图", "在职标志=1 and 员工编号 = @EmpId");
            ParamList.Clear();
            ParamList.Add("@EmpId", EmpId);

            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>通过岗位编号查询出属于该岗位的所有人员信息
        ///
        /// </summary>
        public DataSet GetEmpInfoByPostId(String postId)
        {
            DataSet ds = new DataSet();
            // Null or empty input returns null rather than an empty DataSet.
            if (String.IsNullOrEmpty(postId))
            {
                return null;
            }
            ParamList.Clear();
            // LastIndexOf(',') > 0 needs a comma after the first character, so ",P1" takes the
            // single-value path and searches for %,P1%.
            if (postId.LastIndexOf(',') > 0)
            {
                string strWhere = string.Empty;
                string[] postlist = postId.Split(',');
                for (int i = 0; i < postlist.Length; i++)
                {
                    // Each item gets its own numbered like test: "P1,P2" yields 岗位编号 like @postId0
                    // or 岗位编号 like @postId1, bound to %P1% and %P2%.
                    strWhere += "  岗位编号 like @postId" + i + " or";
                    ParamList.Add("@postId" + i, "%" + postlist[i] + "%");
                }
                // Drops the trailing "or"; from here on postId holds the condition text, not the
                // ids.
                postId = strWhere.Substring(0, strWhere.Length - 2);
            }
            else
            {
                ParamList.Add("@postId0", "%" + postId + "%");
                postId = "岗位编号 like @postId0";
            }
            // The parentheses keep the or-terms inside the 在职标志 and 是否参与审签 filters.
            string strSql = " select 员工编号,姓名,部门编号,部门名称,岗位编号,岗位名称 from 员工视图 where 在职标志=1 and 是否参与审签=1 and  (" + postId + ")";

            ds = DaoService.GetDBDataSet(strSql, ParamList);
            return ds;
        }

        public string GetEmployeeName(string EmpId)
        {
            string result = string.Empty;
            string sql = SqlUtil.GetSelSql("姓名", "员工视图", "在职标志=1 and 员工编号 = @EmpId");
            ParamList.Clear();
            ParamList.Add("@EmpId", EmpId);
            DataSet ds = DataAccess.GetDBDataSet(sql, ParamList);
            // Returns the first matching 姓名, or an empty string when no active employee has this
            // id.
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                result = ds.Tables[0].Rows[0]["姓名"].ToString();
            }
            return result;
        }
        /// <summary>取得指定部门的员工
        ///
        /// </summary>
        public DataSet GetEmployeeByDepartmentId(string departId)
        {
            string strSql = SqlUtil.GetSelSql("*", "员工视图", "在职标志=1 and 部门编号 = @DepartId");

            ParamList.Clear();
            ParamList.Add("@DepartId", departId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>用户与权限维护所需方法
        ///
        /// </summary>
        /// <param name="departmentName"></param>
        /// <returns></returns>
        public DataSet GetUserPopeDom(string departmentName)
        {

            string strSql = string.Empty;
            DataSet ds = null;

            if (!string.IsNullOrEmpty(departmentName))
            {
                ParamList.Clear();
                string inList = string.Empty;
                string[] departList = departmentName.Split(',');
                for (int i = 0; i < departList.Length; i++)
                {
                    // Builds an in-list such as @DepartId0,@DepartId1; each value is trimmed of
                    // spaces and then of single quotes, so "'D1', 'D2'" binds D1 and D2.
                    inList += (i > 0 ? "," : string.Empty) + "@DepartId" + i;
                    ParamList.Add("@DepartId" + i, departList[i].Trim().Trim('\''));
                }
                strSql = SqlUtil.GetSelSql("UserID,UserName,部门编号 AS DepartmentID,部门名称 as DepartmentName", "PopedomView", "部门编号 in (" + inList + ")");
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            else
            {
                // A null or empty argument selects every row of PopedomView.
                strSql = SqlUtil.GetSelSql("UserID,UserName,部门编号 AS DepartmentID,部门名称 as DepartmentName", "PopedomView");
                ds = DataAccess.GetDBDataSet(strSql, null);
            }
            return ds;
        }
        /// <summary>用户与权限维护所需方法
        ///
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllUserPopeDom(string strWhere)
        {

            string strSql = "";

            // strWhere is used as raw where text without parameters; null or empty selects all
            // rows.
            if (string.IsNullOrEmpty(strWhere))
            {
                strSql = SqlUtil.GetSelSql("USERID as  员工编号,USERNAME as 姓名,岗位编号,岗位名称,部门编号", "PopedomView");
            }
            else
            {
                strSql = SqlUtil.GetSelSql("USERID as  员工编号,USERNAME as 姓名,岗位编号,岗位名称,部门编号", "PopedomView",strWhere);
            }
            return DataAccess.GetDBDataSet(strSql, null);
        }


      
    }
}
