/*
 * Reads the data-operation permission rows for a function. For a given post, it gathers user ids
 * from every row whose comma-separated share-post list contains that post. GetConfigureTable
 * returns null when no rows exist, and the list methods treat a null table as empty, so its result
 * can be passed straight in. The public list methods only reorder arguments into private overloads
 * that do the work.
 */
namespace MinoLix.EvvaFen.DataOperatioinPopedom
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using MinoLix.DataBaseClient;
    using MinoLix.Util.DS;

    /*数据权限配置业务逻辑层*/
    public class ConfigureBLL
    {
        #region 成员变量
        /// <summary>
        /// 数据库访问
        /// </summary>
        private IEMDataAccess m_DataAccess;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataAccess">数据访问对象</param>
        public ConfigureBLL(IEMDataAccess dataAccess)
        {
            // The access object is checked right after assignment. Every query in this class
            // depends on it.
            this.m_DataAccess = dataAccess;
            if (this.m_DataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess DataAccess 数据访问对象为空");
            }
        }
        #endregion

        #region 逻辑方法成员

        /// <summary>
        /// 获取修改用户列表
        /// </summary>
        public List<string> GetPopedomUserList(string postId, DataTable ConfigureTable)
        {
            // The public and private overloads differ only in parameter order. Overload resolution
            // on (DataTable, string) reaches the private implementation rather than recursing.
            return this.GetPopedomUserList(ConfigureTable, postId);
        }

        /// <summary>
        /// 获取拒绝共享用户列表
        /// </summary>
        public List<string> GetRefuseShareUserList(string postId, DataTable ConfigureTabl)
        {
            return this.GetRefuseShareUserList(ConfigureTabl, postId);
        }

        /// <summary>
        /// 获取配置表
        /// </summary>
        public DataTable GetConfigureTable(int functionId)
        {
            // Filtered by function id through a named parameter.
            string sqlStr = "select * from 数据操作权限配置表 where 功能编号=@功能编号";
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@功能编号", functionId);
            DataSet resultDataSet = this.m_DataAccess.GetDBDataSet(sqlStr, paraList);
            // Returns null rather than an empty table when the function has no configuration.
            if (DataSetUtil.IsEmptyRows(resultDataSet))
            {
                return null;
            }
            return resultDataSet.Tables[0];
        }
        #endregion
        
        #region 其他逻辑方法

        /// <summary>
        /// Builds the union of share-post ids across all rows in first-seen order, dropping
        /// repeats. An empty column contributes one "" entry.
        /// </summary>
        private List<string> GetSharePostList(DataTable configureTable)
        { 
            List<string> sharePostList = new List<string>();
            if (configureTable != null)
            {
                foreach (DataRow dr in configureTable.Rows)
                {
                    string postIdStr = dr["共享岗位编号列表"].ToString();
                    string[] postIdArr = postIdStr.Split(',');
                    foreach (string tempId in postIdArr)
                    {
                        if (!sharePostList.Contains(tempId))
                        {
                            sharePostList.Add(tempId);
                        }
                    }
                }
            }
            return sharePostList;
        }

        /// <summary>
        /// 获取某一共享岗位的数据拒绝共享人员列表
        /// </summary>
        /// <param name="ConfigureTable"></param>
        /// <param name="postId"></param>
        /// <returns></returns>
        private List<string> GetRefuseShareUserList(DataTable configureTable, string postId)
        {
            List<string> refuseUserList = new List<string>();
            if (configureTable != null)
            {
                foreach (DataRow dr in configureTable.Rows)
                {
                    // Each id in the comma-separated text is compared as a whole, untrimmed.
                    if (dr["共享岗位编号列表"].ToString().Split(',').Contains(postId))
                    {
                        // Example: rows ("P1,P2", "U1,U2") and ("P2", "U2,U3") with postId "P2"
                        // give [U1, U2, U3]. Duplicates are dropped in first-seen order.
                        string refuseUserStr = dr["拒绝共享用户编号列表"].ToString();
                        string[] userIdArr = refuseUserStr.Split(',');
                        foreach (string tempId in userIdArr)
                        {
                            if (!refuseUserList.Contains(tempId))
                            {
                                refuseUserList.Add(tempId);
                            }
                        }
                    }

                }
            }
            return refuseUserList;
        }

        /// <summary>
        /// 获取修改用户列表
        /// </summary>
        /// <param name="configureTable"></param>
        /// <param name="postId"></param>
        /// <returns></returns>
        private List<string> GetPopedomUserList(DataTable configureTable, string postId)
        {
            // Returns an empty list when the table is null or no row lists postId.
            List<string> userList = new List<string>();
            if (configureTable != null)
            {
                foreach (DataRow dr in configureTable.Rows)
                {
                    // Matching works as in the refuse list: whole, untrimmed ids split on commas.
                    if (dr["共享岗位编号列表"].ToString().Split(',').Contains(postId))
                    {
                        // An empty 允许修改用户编号列表 still adds one "" entry, because splitting "" yields
                        // a single empty string.
                        string userIdStr = dr["允许修改用户编号列表"].ToString();
                        string[] userIdArr = userIdStr.Split(',');
                        foreach(string tempId in userIdArr)
                        {
                            if(!userList.Contains(tempId))
                            {
                                userList.Add(tempId);
                            }
                        }
                    }
                }
            }
            return userList;
        }
        #endregion

    }
}
