/*
 * Wraps PostDLL queries for posts, modules, post users, departments and department users, and
 * returns each result as an XML string built by DSXmlConvertor. Every method creates its own
 * PostDLL and runs one query, except GetPostUserInfo, which runs one query per id. When the
 * DataSet has no rows, the method returns an empty string instead of XML, so "" signals no data.
 */
using System;
using System.Data;
using MinoLix.DataShareConfig.Web.WebDal;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using Mirono.DEO.Typed;
namespace MinoLix.DataShareConfig.Web.WebBll
{
    /// <summary>
    /// 导入或导出跨库共享--应用标签集 业务层
    /// </summary>
    public class PostBLL : MinoLix.DA.DAOBase
    {
        /// <summary>
        ///  根据ID获取标签信息
        /// </summary>
        /// <param name="postId"></param>
        /// <returns></returns>
        public string GetPostInfoStr(string postId)
        {
            PostDLL postInfoDLL = new PostDLL();
            string postXmlStr = "";
            DataSet postInfoDS = postInfoDLL.GetPostInfo(postId);
            if (!DataSetUtil.IsEmptyRows(postInfoDS))
            {
                postXmlStr = DSXmlConvertor.GetXmlFromDS(postInfoDS);
            }
            return postXmlStr;
        }
        /// <summary>
        ///  根据ID获取模块信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetModelInfo(string id)
        {
            PostDLL postInfoDLL = new PostDLL();
            string postXmlStr = "";

            // Unlike in GetPostUserInfo, the id is passed to the query as given, without
            // splitting.
            DataSet postInfoDS = postInfoDLL.GetModelInfo(id);
            if (!DataSetUtil.IsEmptyRows(postInfoDS))
            {
                postXmlStr = DSXmlConvertor.GetXmlFromDS(postInfoDS);
            }

            return postXmlStr;
        }
        /// <summary>
        /// 根据ID获取岗位信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetPostUserInfo(string id)
        {
            PostDLL postInfoDLL = new PostDLL();
            string postXmlStr = "";
            DataSet postInfoDS = null;
            // A null or empty id runs no query and leaves postInfoDS null before the emptiness
            // check below.
            if (!String.IsNullOrEmpty(id))
            {
                // The id is a comma-separated list. Each part is trimmed and queried separately,
                // so "3, 7" runs the query for "3" and then for "7".
                string[] idArray = id.Split(',');
                for (int i = 0; i < idArray.Length; i++)
                {
                    DataSet tempDs =postInfoDLL.GetPostUserInfo(idArray[i].Trim());
                    // The first query's DataSet supplies the schema: Clone copies its structure
                    // without rows, and the cleared table then collects rows from every id in list
                    // order.
                    if (postInfoDS == null)
                    {
                        postInfoDS = tempDs.Clone();
                        postInfoDS.Tables[0].Clear();
                    }
                    if (!DataSetUtil.IsEmptyRows(tempDs))
                    {
                        foreach (DataRow dr in tempDs.Tables[0].Rows)
                        {
                            // Rows from every id are appended into the single merged table through
                            // DataSetUtil.AddRow.
                            DataSetUtil.AddRow(postInfoDS, dr);
                        }

                    }
                }


            }
            if (!DataSetUtil.IsEmptyRows(postInfoDS))
            {
                postXmlStr = DSXmlConvertor.GetXmlFromDS(postInfoDS);
            }

            return postXmlStr;
        }
        /// <summary>
        ///  根据ID获取部门信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetDepInfo(string id)
        {
            PostDLL postInfoDLL = new PostDLL();
            string postXmlStr = "";

            DataSet postInfoDS = postInfoDLL.GetDepInfo(id);
            if (!DataSetUtil.IsEmptyRows(postInfoDS))
            {
                postXmlStr = DSXmlConvertor.GetXmlFromDS(postInfoDS);
            }

            return postXmlStr;
        }
        /// <summary>
        ///  根据ID获取部门人员列表信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetUserByDep(string id)
        {
            PostDLL postInfoDLL = new PostDLL();
            string postXmlStr = "";

            DataSet postInfoDS = postInfoDLL.GetUserByDep(id);
            if (!DataSetUtil.IsEmptyRows(postInfoDS))
            {
                postXmlStr = DSXmlConvertor.GetXmlFromDS(postInfoDS);
            }

            return postXmlStr;
        }
    }
}
