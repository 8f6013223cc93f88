/*
 * Turns a comma-separated list of post ids into employee numbers. GetEmployeeList splits the list,
 * queries EmployeeDAO once for each non-empty id, and merges each result into the running list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MinoLix.BaseBusiness;
using System.Linq;
using MinoLix.Util.DS;
using MinoLix.Util.Collection;

namespace MinoLix.Remind
{
    /// <summary>
    /// 岗位管理器
    /// </summary>
    public class PostManager
    {
        /// <summary>
        /// 获得岗位上的员工信息(从数据库中获取)
        /// </summary>
        /// <param name="postId"></param>
        /// <returns>岗位上的员工列表</returns>
        public List<string> GetEmployeeList(string postId)
        {
            List<string> list = new List<string>();
            // postId must not be null. Split always yields at least one element, so "A,,B" gives
            // three entries, and the empty one is skipped.
            string[] posts = postId.Split(',');
            if (posts.Length > 0)
            {
                for (int i = 0; i < posts.Length; i++)
                {
                    if (!string.IsNullOrEmpty(posts[i]))
                    {
                        List<string> tmp = GetEmployeeListFromDB(posts[i]);
                        // The per-post result is null when a post has no rows, and the merged list
                        // is rebuilt on each pass.
                        list = CollectionUtil.Merge<string>(list, tmp).ToList();
                    }
                }
            }
            return list;

        }
        /// <summary>
        /// 从数据库中获得岗位上的员工信息
        /// </summary>
        /// <param name="postId"></param>
        /// <returns></returns>
        private List<string> GetEmployeeListFromDB(string postId)
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(postId))
            {
                // Returns null, not an empty list, for a blank id and also for a post with no
                // rows.
                return null;
            }
            EmployeeDAO dao = new EmployeeDAO();
            DataSet ds = dao.GetEmpInfoByPostId(postId);
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return null;
            }
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                list.Add(row["员工编号"].ToString());
            }
            return list;
        }
    }
}
