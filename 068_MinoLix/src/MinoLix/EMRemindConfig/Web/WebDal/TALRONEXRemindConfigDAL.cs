/*
 * Reads and deletes after-sales reminder configuration data and the lookup lists around it:
 * enabled system modules, enabled posts, departments with 在编标志=1, user permission rows from
 * PopedomView, and EMRemindConfig rows. Each method builds its SQL text with SqlUtil and runs it
 * through the inherited DataAccess. Bound values go into the inherited ParamList, which every
 * parameterised method clears before filling. Optional ID arguments switch each query between a
 * filtered form and an unfiltered one.
 */
using System;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System.Data;

namespace MinoLix.EMRemindConfig.Web.WebDal
{
    /// <summary>
    /// 提供定制的售后提醒配置内容
    /// </summary>
    public class TALRONEXRemindConfigDAL : DAOBase
    {
        /// <summary>
        /// 获取系统菜单清单功能编号列表
        /// </summary>
        /// <returns>菜单清单功能编号列表</returns>
        public DataSet GetSysModuleList()
        {
            // Adds a constant column 选择 holding the text 'false' on every row next to the module
            // number and name; no parameters are bound, so null is passed.
            string _selSql = SqlUtil.GetSelSql("'false' as 选择, 功能编号,功能名称", "SysModuleList", "启用=1", "功能编号");
            return DataAccess.GetDBDataSet(_selSql, null);
        }

        /// <summary>
        /// 获取岗位信息
        /// </summary>
        /// <returns>岗位信息</returns>
        public DataSet GetPost(string PostID)
        {
            DataSet _ds = new DataSet();
            try
            {

                // A non-empty PostID narrows the result to that one post, and an empty string
                // returns every enabled post. Both branches bind @QFlag as true for 启用标志.
                if (PostID.Length>0)
                {
                    string _selSql = SqlUtil.GetSelSql("'false' as 选择,岗位编号,岗位名称", "岗位表", "岗位编号=@PostID and 启用标志=@QFlag", "岗位编号");
                    ParamList.Clear();
                    ParamList.Add("@PostID", PostID);
                    ParamList.Add("@QFlag", true);
                    _ds = DataAccess.GetDBDataSet(_selSql, ParamList);
                }
                else
                {
                    string _selSql = SqlUtil.GetSelSql("'false' as 选择,岗位编号,岗位名称", "岗位表", "启用标志=@QFlag", "岗位编号");
                    ParamList.Clear();
                    ParamList.Add("@QFlag", true);
                    _ds = DataAccess.GetDBDataSet(_selSql, ParamList);
                }

               
            }
            catch (Exception ex)
            {
                // The failure is logged before the exception goes back to the caller.
                ErrLogger.Error(ex);
                _ds = null;
                throw ex;
            }
            return _ds;
        }

        /// <summary>
        /// 获取部门信息
        /// </summary>
        /// <returns>部门信息</returns>
        public DataSet GetDepartment(string DepartmentID)
        {
            string _selSql = "";
            DataSet _ds = new DataSet();
            // Uses the same filter-or-all switch as GetPost. Because 在编标志=1 is written into the
            // SQL text, the unfiltered branch binds nothing and passes null.
            if (DepartmentID.Length > 0)
            {
                _selSql = SqlUtil.GetSelSql("部门编号, 部门名称,上级部门编号", "部门表", "部门编号=@DepartmentID and 在编标志=1", "部门名称");
                ParamList.Clear();
                ParamList.Add("@DepartmentID", DepartmentID);
                _ds = DataAccess.GetDBDataSet(_selSql, ParamList);
            }
            else
            {
                _selSql = SqlUtil.GetSelSql("部门编号, 部门名称,上级部门编号", "部门表", " 在编标志=1", "部门名称");
                _ds = DataAccess.GetDBDataSet(_selSql, null);
            }
            return _ds;
        }


        /// <summary>
        /// 获取用户权限
        /// </summary>
        /// <returns>用户权限信息</returns>
        public DataSet GetAllUserPopeDom(string  strWhere)
        {
            string _selSql = "";
            // A null, empty or whitespace strWhere selects every row of PopedomView. Any other
            // value is placed into the query text as the condition rather than bound as a
            // parameter.
            if (string.IsNullOrWhiteSpace(strWhere))
            {

                _selSql = SqlUtil.GetSelSql("USERID as  员工编号,USERNAME as 姓名,岗位编号,岗位名称,部门编号", "PopedomView");
            }
            else
            {

                _selSql = SqlUtil.GetSelSql("USERID as  员工编号,USERNAME as 姓名,岗位编号,岗位名称,部门编号", "PopedomView", strWhere);
            }
            return DataAccess.GetDBDataSet(_selSql, null);
        }

        /// <summary>
        /// 获取提醒配置信息
        /// </summary>
        /// <returns>提醒配置信息</returns>
        public DataSet GetData(string FuncationID)
        {
            DataSet _ds = new DataSet();
            if (string.IsNullOrWhiteSpace(FuncationID))
            {
                // Rows whose 细分类型 is null or empty are excluded in both branches, so the list only
                // holds entries that have a subtype.
                string _selSql = SqlUtil.GetSelSql(" 'false' as 选择,*", "EMRemindConfig","细分类型 is not null and 细分类型 <>''", "功能编号");
                _ds = DataAccess.GetDBDataSet(_selSql, null);
            }
            else
            {
                string _selSql = SqlUtil.GetSelSql(" 'false' as 选择,*", "EMRemindConfig","功能编号=@功能编号 and (细分类型 is not null and 细分类型 <>'')", "功能编号");
                ParamList.Clear();
                ParamList.Add("@功能编号", FuncationID);
                _ds = DataAccess.GetDBDataSet(_selSql, ParamList);
            }
            return _ds;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int  DeleteData(string id)
        {
            // Removes the rows whose id matches and returns the affected-row count from
            // ExecuteNonQuery, which is 0 when no row matched.
            string  sqlStr  = SqlUtil.GetDelsql("EMRemindConfig", "id=@id");
            ParamList.Clear();
            ParamList.Add("@id", id);
            return DataAccess.ExecuteNonQuery(CommandType.Text, sqlStr, ParamList);
        }
    }
}
