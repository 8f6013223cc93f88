/*
 * Carries one approval-record creation request: the approver IDs, the workflow node, an optional
 * database transaction, and four dictionaries keyed by post. Both constructors store their inputs
 * and then fill DictPostEmp by pairing the post and approver lists by position. They fill DictPost
 * from the node's InterFlow XML and give DictPostAppID a fresh braced GUID per post.
 * approvePostList must be set before these calls, because the first two read it. DictBusinessProxy
 * starts empty and is left for callers to fill.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 岗位和审批人的关系字典对象
    /// </summary>
    public class CreatAppRecordEventArgs : EventArgs
    {

        /// <summary>
        /// 数据库事务
        /// </summary>
        private DbTransaction transaction;

        /// <summary>
        /// 审批人帐号集合,以','隔开
        /// </summary>
        private string approverIDList = string.Empty;

        /// <summary>
        /// 审批岗位集合,以','隔开
        /// </summary>
        private string approvePostList = string.Empty;

        /// <summary>
        /// 存放岗位（key）和岗位KeyValues的xml串
        /// </summary>
        public Dictionary<string, string> DictPost = new Dictionary<string, string>();

        /// <summary>
        /// 存放岗位（key）和审批人ID（value）的Dictonary
        /// </summary>
        public Dictionary<string, string> DictPostEmp = new Dictionary<string, string>();

        /// <summary>
        /// 存放岗位（key）和审批记录ID（value）的Dictonary
        /// </summary>
        public Dictionary<string, string> DictPostAppID = new Dictionary<string, string>();


        /// <summary>
        /// 存放岗位（key）和代理ID（value）的Dictonary
        /// </summary>
        public Dictionary<string, string> DictBusinessProxy = new Dictionary<string, string>(); 


        /// <summary>
        /// 工作流节点和工作流步骤设置集合
        /// </summary>
        private WorkFlowNode wfNode = new WorkFlowNode();


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="approverIDList">起草审批人的Employee ID的list集合</param>
        /// <param name="wfNode">工作流节点和工作流步骤设置对象</param>
        public CreatAppRecordEventArgs(string approverIDList, WorkFlowNode wfNode)
        {
            this.approverIDList = approverIDList;
            this.wfNode = wfNode;
            // In this overload the post list comes from the node, so all three filled dictionaries
            // are keyed by the same posts.
            this.approvePostList = wfNode.AppPostIDList;
            InitDictPostEmp();
            InitDictPost();
            InitDictPostAppID();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="approverIDList">起草审批人的Employee ID的list集合</param>
        /// <param name="approvePostList">起草审批的岗位list集合</param>
        /// <param name="wfNode">工作流节点和工作流步骤设置对象</param>
        public CreatAppRecordEventArgs(string approverIDList, string approvePostList, WorkFlowNode wfNode)
        {
            this.approverIDList = approverIDList;
            this.wfNode = wfNode;
            // Here the caller's post list drives DictPostEmp and DictPost, while DictPostAppID is
            // still keyed by the node's AppPostIDList.
            this.approvePostList = approvePostList;
            InitDictPostEmp();
            InitDictPost();
            InitDictPostAppID();
        }

        /// <summary>
        /// 审批人帐号集合,以','隔开
        /// </summary>
        public string ApproverIDList
        {
            get { return approverIDList; }
            set { approverIDList = value; }
        }

        /// <summary>
        /// 工作流节点和工作流步骤设置
        /// </summary>
        public WorkFlowNode WfNode
        {
            get { return wfNode; }
            set { wfNode = value; }
        }

        /// <summary>
        /// 数据库事务
        /// </summary>
        public DbTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }

        #region 私有方法

        /// <summary>
        /// 初始化DictPostEmp属性
        /// </summary>
        private void InitDictPostEmp()
        {
            // Split never returns an empty array, so an empty post list yields one empty key, and
            // a null list throws NullReferenceException. Example: posts "P1,P2" with approvers
            // "E1,E2" give {P1: E1, P2: E2}.
            string[] postlist = approvePostList.Split(',');
            string[] emplist = approverIDList.Split(',');

            for (int i = 0; i < postlist.Length; i++)
            {
                // The indexer overwrites, so a repeated post keeps its last approver. Fewer
                // approvers than posts throws IndexOutOfRangeException, and extra approvers are
                // ignored.
                DictPostEmp[postlist[i]] = emplist[i];
            }
        }

        /// <summary>
        /// 初始化DictPost属性
        /// </summary>
        private void InitDictPost()
        {
            // With no InterFlow XML, DictPost stays empty.
            if (!string.IsNullOrEmpty(wfNode.InterFlow))
            {
                System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                xd.XmlResolver = null;
                // The document's last child is used as the container, so each post ID is looked up
                // as the name of a child element under that node.
                xd.LoadXml(wfNode.InterFlow);
                string[] arrPostID = approvePostList.Split(',');
                System.Xml.XmlNode xn;
                foreach (string strID in arrPostID)
                {
                    xn = xd.LastChild.SelectSingleNode(strID);
                    if (xn != null)
                    {
                        // Posts with no matching element or with empty text are skipped; Add
                        // throws ArgumentException if the same post ID appears twice with content.
                        if (!string.IsNullOrEmpty(xn.InnerText))
                            DictPost.Add(strID, xn.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化DictPostAppID属性
        /// </summary>
        private void InitDictPostAppID()
        {
            // Add throws ArgumentException when AppPostIDList repeats a post ID.
            string[] arr = wfNode.AppPostIDList.Split(',');
            foreach (string item in arr)
            {
                // Each post gets a new uppercase GUID wrapped in braces, for example
                // {3F2504E0-4F89-11D3-9A0C-0305E82C3301}.
                DictPostAppID.Add(item, "{" + Guid.NewGuid().ToString().ToUpper() + "}");
            }
        }

        #endregion


    }
}
