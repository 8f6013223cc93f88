#region
using System;
using System.Data;

using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.DA;
#endregion

namespace MinoLix.EMRemindConfig.Web.WebDal {
    /// <summary>
    /// 岗位数据库操作对象
    /// </summary>
    public class PostDAO : DAOBase {

        #region 实现 读取岗位数据的方法
        /// <summary>
        /// 根据岗位编号获取相应岗位名称
        /// </summary>
        /// <param name="postId">岗位编号</param>
        /// <returns>岗位名称</returns>
        public string GetPostName(string postId) {
            string postName = string.Empty;

            string sql = SqlUtil.GetSelSql("岗位名称", "岗位表", "岗位编号=@postID");
            // ParamList is shared by the whole object, so it is cleared before each query to drop
            // parameters left by an earlier call.
            ParamList.Clear();
            ParamList.Add("@postID", postId);

            DataSet ds = DaoService.GetDBDataSet(sql, ParamList);
            // With no matching row, the empty string set above is returned.
            if (!DataSetUtil.IsEmptyRows(ds)) {
                postName = ds.Tables[0].Rows[0]["岗位名称"].ToString();
            }

            return postName;
        }

        /// <summary>
        /// 根据岗位编码获取岗位
        /// </summary>
        /// <param name="postId">岗位编号</param>
        /// <returns>数据集</returns>
        public DataSet GetPostByPostId(string postId) {
            DataSet ds = new DataSet();
            // A null or empty code returns every position rather than an empty set.
            if (String.IsNullOrEmpty(postId)) {
                ds = GetPostList();
            } else {
                string sql = SqlUtil.GetSelSql("* ", "岗位表", "岗位编号=@postID");
                ParamList.Clear();
                ParamList.Add("@postID", postId);
                ds = DaoService.GetDBDataSet(sql, ParamList);
            }
            return ds;
        }
        /// <summary>
        /// 获取全部岗位列表
        /// </summary>
        /// <returns>包含岗位列表的数据集</returns>
        public DataSet GetPostList() {
            String sql = SqlUtil.GetSelSql("* ", "岗位表", null);
            return DaoService.GetDBDataSet(sql);
        }
        /// <summary>
        /// 获取启用状态的岗位列表
        /// </summary>
        /// <returns>包含岗位列表的数据集</returns>
        public DataSet GetUseAblePostList() {
            // The employee check is a substring match on the employee's position code, so an
            // employee whose code merely contains this position's code also counts as assigned.
            String sql = SqlUtil.GetSelSql("* ", "岗位表", "启用标志=1 AND EXISTS(SELECT * FROM 员工表 WHERE 员工表.岗位编号 LIKE '%'+岗位表.岗位编号+'%')");
            return DaoService.GetDBDataSet(sql);
        }

        /// <summary>
        /// 根据岗位编号串查询岗位列表
        /// </summary>
        /// <returns>包含岗位列表的数据集</returns>
        public DataSet GetPostListByPostId(string postIdList) {
            // Matches whole comma-separated entries, so a code that is only contained in a longer
            // code does not match, and an empty or null string yields no rows.
            string sql = SqlUtil.GetSelSql("* ", "岗位表", "','+@postID+',' LIKE '%,'+岗位编号+',%'");
            ParamList.Clear();
            ParamList.Add("@postID", postIdList);
            return DaoService.GetDBDataSet(sql, ParamList);
        }
        #endregion
    }
}
