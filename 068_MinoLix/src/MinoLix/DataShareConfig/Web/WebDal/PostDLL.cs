/*
 * Lookup queries for posts, business modules, users and departments. Every method treats a null or
 * empty argument as a request for all rows and runs an unparameterized select with a null
 * parameter list. Otherwise it clears the inherited ParamList, adds the parameters and filters.
 * The DataSet from DataAccess is returned as is, and exceptions are not caught.
 */
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Common;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;

namespace MinoLix.DataShareConfig.Web.WebDal
{
    /// <summary>
    /// PostDLL 岗位设置类（数据层） 
    /// </summary>
    public class PostDLL : DA.DAOBase
    {
        /// <summary>
        /// 获取岗位相关信息
        /// </summary>
        /// <param name="postId">岗位编号</param>
        /// <returns>成功返回：岗位编号、岗位名称、岗位描述信息，不成功返回：空</returns>
        public DataSet GetPostInfo(string postId)
        {
            DataSet ds = new DataSet();
            string strSql = "";
            if (string.IsNullOrEmpty(postId))
            {
                strSql = SqlUtil.GetSelSql("岗位编号,岗位名称", "岗位表");
                ds = DataAccess.GetDBDataSet(CommandType.Text, strSql, null);
            }
            else
            {
                strSql = SqlUtil.GetSelSql("岗位编号,岗位名称", "岗位表", "岗位编号=@PostId");
                ParamList.Clear();
                ParamList.Add("@PostId", postId);
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            return ds;
        }

        /// <summary>
        /// 获取业务功能模块信息
        /// </summary>
        /// <param name="ModuleID">功能编号</param>
        /// <returns>成功返回：功能编号、功能名称，不成功返回：空</returns>
        public DataSet GetModelInfo(string ModuleID)
        {
            //此方法获取的是业务模块，具体信息业务模块有关
            DataSet ds = new DataSet();
            if (string.IsNullOrEmpty(ModuleID))
            {
                // Even with no ModuleID the list is limited to rows whose 启用 is true and whose
                // 执行模式 is 录入数据, so an empty id does not mean every row of SysModuleList.
                string strSql = SqlUtil.GetSelSql("功能编号,功能名称", "SysModuleList", "启用=@Flag and 执行模式=@Pattern", "功能编号");
                ParamList.Clear();
                ParamList.Add("@Flag", true);
                ParamList.Add("@Pattern", "录入数据");
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            else
            {
                // Same two filters as above, with the module id added, so a row that is disabled
                // or has another 执行模式 returns nothing even when the id exists.
                string strSql = SqlUtil.GetSelSql("功能编号,功能名称", "SysModuleList", "功能编号=@ModuleID and 启用=@Flag and 执行模式=@Pattern", "功能编号");
                ParamList.Clear();
                ParamList.Add("@ModuleID", ModuleID);
                ParamList.Add("@Flag", true);
                ParamList.Add("@Pattern", "录入数据");
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            return ds;
        }

        /// <summary>
        /// 获取该岗位上的人员信息
        /// </summary>
        /// <param name="postId">岗位编号</param>
        /// <returns>成功返回：用户编号、用户名称，不成功返回：空</returns>
        public DataSet GetPostUserInfo(string postId)
        {
            DataSet ds = new DataSet();
            string strSql = "";
            if (string.IsNullOrEmpty(postId))
            {
                // With no post id, every user in PopedomView is returned, with columns aliased
                // 用户编号 and 用户名称.
                strSql= SqlUtil.GetSelSql("UserID 用户编号,UserName 用户名称","PopedomView");
                ds = DataAccess.GetDBDataSet(CommandType.Text, strSql, null);
            }
            else
            {
              // The match is bounded by commas, so a post id such as 1 matches only a whole item of
              // 岗位编号 and not 12 or 21.
              strSql= SqlUtil.GetSelSql("UserID 用户编号,UserName 用户名称","PopedomView","','+岗位编号+',' like '%,'+@PostId+',%' ");
                
                ParamList.Clear();
                ParamList.Add("@PostId", postId);
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            return ds;
        }

        /// <summary>
        /// 获取该部门上的部门信息、包含所属公司
        /// </summary>
        /// <param name="DepID">部门的集合</param>
        /// <returns>成功返回：所有的信息，不成功返回：空</returns>
        public DataSet GetDepInfo(string DepID)
        {
            DataSet ds = new DataSet();
            string strSql = "";
            if (string.IsNullOrEmpty(DepID))
            {
                strSql = SqlUtil.GetSelSql("*","部门视图");
                ds = DataAccess.GetDBDataSet(CommandType.Text, strSql, null);
            }
            else
            {
                // Example: "'D1', 'D2'" splits into "'D1'" and " 'D2'", and each is trimmed of
                // spaces and then single quotes to D1 and D2. These are added as @DepID0 and
                // @DepID1, giving 岗位编号 in (@DepID0,@DepID1). An empty item, as from a trailing
                // comma, becomes an empty-string parameter.
                string[] ids = DepID.Split(',');
                string[] names = new string[ids.Length];
                ParamList.Clear();
                for (int i = 0; i < ids.Length; i++)
                {
                    names[i] = "@DepID" + i;
                    // Spaces are trimmed before quotes, so an item written as ' D1' keeps its
                    // inner space and becomes " D1".
                    ParamList.Add(names[i], ids[i].Trim().Trim('\''));
                }
                // Only the generated placeholder names go into the SQL text; the ids themselves
                // travel as parameters.
                strSql = SqlUtil.GetSelSql("*", "部门视图", "岗位编号 in (" + string.Join(",", names) + ") ");
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            return ds;
        }

        /// <summary>
        /// 获取该部门下的人员信息
        /// </summary>
        /// <param name="DepID">部门编号</param>
        /// <returns>成功返回：用户编号、用户名称，不成功返回：空</returns>
        public DataSet GetUserByDep(string DepID)
        {
            DataSet ds = new DataSet();
            string strSql = "";
            if (string.IsNullOrEmpty(DepID))
            {
                strSql= SqlUtil.GetSelSql("UserID 用户编号,UserName 用户名称","PopedomView");
                ds = DataAccess.GetDBDataSet(CommandType.Text, strSql, null);
            }
            else
            {
                // Filters PopedomView on 部门编号 equal to the whole DepID, with no splitting on
                // commas, unlike GetDepInfo.
                strSql = SqlUtil.GetSelSql("UserID 用户编号,UserName 用户名称", "PopedomView", "部门编号=@postId");
                ParamList.Clear();
                ParamList.Add("@PostId", DepID);
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            return ds;
        }
    }
}
