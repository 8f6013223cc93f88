/*
 * Looks up the post numbers that belong to one employee. The constructor rejects a null data
 * access object. GetPostListByUserId queries the employee table with a parameter and splits each
 * row's comma-separated post number field into separate list entries.
 */
using System;
using System.Collections.Generic;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System.Data;
using MinoLix.Util.DS;

namespace MinoLix.EvvaFen.DataOperatioinPopedom
{
    public class PostBLL
    {
        private IEMDataAccess m_DataAccess;

        
        /// <summary>
        /// The field is assigned before the null check, but the exception stops construction, so no
        /// instance ever holds a null data access object.
        /// </summary>
        public PostBLL(IEMDataAccess dataAccess)
        {
            m_DataAccess = dataAccess;
            if (m_DataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess DataAccess 数据访问对象为空");
            }
        }


        /// <summary>
        /// 通过UserID 查询对应的岗位编号列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<string> GetPostListByUserId(string userId)
        {

            string sql = SqlUtil.GetSelSql("岗位编号,岗位名称", "员工表","员工编号=@员工编号");
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@员工编号",userId);
            DataSet ds = m_DataAccess.GetDBDataSet(sql, paraList);
            // Returns null rather than an empty list when no employee row matches, so callers must
            // check for null.
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return null;
            }

            List<string> list = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // A field value of "01,02" gives the entries "01" and "02", an empty field gives
                // one empty string, and spaces after commas are kept.
                string postsNoList = row["岗位编号"].ToString();
                string postsNameList = row["岗位名称"].ToString();
                //先按逗号分开 再加到list里

                string[] postListNo = postsNoList.Split(',');
                postsNameList.Split(',');
                if (postListNo != null && postListNo.Length > 0)
                {
                    for (int i = 0; i < postListNo.Length; i++)
                    {
                        list.Add(postListNo[i]);
                    }
                }
            }

            return list;
        }
    }

}
