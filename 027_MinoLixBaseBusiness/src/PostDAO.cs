/*
 * Reads post records from 岗位表: a single name, one post or all posts, enabled posts held by some
 * employee, and posts whose ids appear in a comma-separated list. Queries run through DaoService,
 * with values bound in the inherited ParamList.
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
    /// <summary>岗位类
    /// 
    /// </summary>
    public class PostDAO : DA.DAOBase
    {
        /// <summary>通过岗位编号查找岗位名称
        ///
        /// </summary>
        public String GetPostName(String postId)
        {
            string result = String.Empty;
            string sql = SqlUtil.GetSelSql("岗位名称", "岗位表", "岗位编号=@postID");
            ParamList.Clear();
            ParamList.Add("@postID", postId);
            DataSet postds = DaoService.GetDBDataSet(sql, ParamList);
            if (!DataSetUtil.IsEmptyRows(postds))
            {
                result = postds.Tables[0].Rows[0]["岗位名称"].ToString();
            } 
            // Returns an empty string when no post has this id.
            return result;
        }
        /// <summary>通过岗位编号查找岗位
        ///
        /// </summary>
        public DataSet GetPostByPostId(string postId)
        {
            string sql = SqlUtil.GetSelSql("* ", "岗位表", "岗位编号=@postID");

            ParamList.Add("@postID", postId);

            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>取得所有岗位
        ///
        /// </summary>
        /// <returns></returns>
        public DataSet GetPostList()
        {
            string sql = SqlUtil.GetSelSql("* ", "岗位表", null);

            return DaoService.GetDBDataSet(sql, null);
        }

        public DataSet GetUseAblePostList()
        {
            // A post counts as in use when its id occurs anywhere inside some employee's 岗位编号 text
            // in 员工表; it must also be enabled.
            string sql = SqlUtil.GetSelSql("* ", "岗位表", "启用标志=1 AND EXISTS(SELECT * FROM 员工表 WHERE 员工表.岗位编号 LIKE '%'+岗位表.岗位编号+'%')");

            return DaoService.GetDBDataSet(sql, null);
        }
        /// <summary>通过岗位ID数组获取
        ///
        /// </summary>
        public DataSet GetPostListByPostId(string postIdList)
        {
            // Commas around both sides match whole items: with "P1,P2" the text ",P1,P2," is like
            // %,P1,% for post P1, so items must have no spaces around the commas.
            string sql = SqlUtil.GetSelSql("* ", "岗位表", "','+@postID+',' LIKE '%,'+岗位编号+',%'");


            ParamList.Add("@postID", postIdList);

            return DaoService.GetDBDataSet(sql, ParamList);
        }
    }
}
