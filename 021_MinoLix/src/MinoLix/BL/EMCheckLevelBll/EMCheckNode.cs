using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace MinoLix.BL.EMCheckLevelBll
{
    /// <summary>
    /// A tree node over a flat table whose rows hold a value, a display text and a parent value.
    /// The column names, the data source and the node being edited are static fields, so they must
    /// be set before any method runs, and only one tree can be worked on at a time. CheckParentFlag
    /// climbs the ancestors and clears IsChecked if the climb returns to the edited node.
    /// GetParentNodeList gathers the ancestors for building path text, and GetChildNodeList gathers
    /// the descendants. Any lookup for the edited node's value uses CurrentNode's stored parent
    /// instead of a row.
    /// </summary>
    public class EMCheckNode
    {
        /// <summary>
        /// 节点值列
        /// </summary>
        public static string NodeValueField;
        /// <summary>
        /// 节点显示文本列
        /// </summary>
        public static string NodeTextField;
        /// <summary>
        /// 节点显示全文列
        /// </summary>
        public static string NodeSetField;
        /// <summary>
        /// 父节点列
        /// </summary>
        public static string ParentNodeField;
        /// <summary>
        /// 节点数据源
        /// </summary>
        public static DataSet TreeDataSource;
        /// <summary>
        /// 当前节点
        /// </summary>
        public static EMCheckNode CurrentNode;
        /// <summary>
        /// 节点值
        /// </summary>
        public string NodeValue;
        /// <summary>
        /// 节点显示文本
        /// </summary>
        public string NodeText;
        /// <summary>
        /// Null until a GetParentNode call sets it, and code that reads BeParent.NodeValue relies
        /// on that having happened.
        /// </summary>
        private EMCheckNode _beParent;
        /// <summary>
        /// 直属父节点
        /// </summary>
        public EMCheckNode BeParent
        {
            get { return _beParent; }
            set { _beParent = value; }
        }
        /// <summary>
        /// 所有子节点集合
        /// </summary>
        public List<EMCheckNode> ChildrenNodeList;
        /// <summary>
        /// 所有父节点集合
        /// </summary>
        public List<EMCheckNode> ParentNodeList;
        /// <summary>
        /// 节点检查合格标志
        /// </summary>
        public bool IsChecked = true;

        /// <summary>
        /// Used for placeholder parents; NodeValue and NodeText stay null until assigned.
        /// </summary>
        public EMCheckNode()
        {
            ChildrenNodeList = new List<EMCheckNode>();
            ParentNodeList = new List<EMCheckNode>();
        }

        public EMCheckNode(string nodeVal, string nodeText)
        {
            NodeValue = nodeVal;
            NodeText = nodeText;
            ChildrenNodeList = new List<EMCheckNode>();
            ParentNodeList = new List<EMCheckNode>();
        }

        #region 得到所有子节点集合
        /// <summary>
        /// 得到所有子节点集合
        /// </summary>
        public void SetChildNodeList()
        {
            // Does nothing when no data source is set.
            if (TreeDataSource == null || TreeDataSource.Tables.Count == 0)
            {
                return;
            }
            GetChildNodeList(this);
        }
        /// <summary>
        /// Every row whose parent value equals node's value becomes a child. Children are added to
        /// this instance's list, not node's, so all depths end up flat on the root; for example,
        /// rows B under A and C under B give A the list [B, C].
        /// </summary>
        private void GetChildNodeList(EMCheckNode node)
        {
            EMCheckNode childNode;
            foreach (DataRow dr in TreeDataSource.Tables[0].Rows)
            {
                if (dr[ParentNodeField].ToString() == node.NodeValue)
                {
                    childNode = new EMCheckNode(dr[NodeValueField].ToString(), dr[NodeTextField].ToString());
                    ChildrenNodeList.Add(childNode);
                    GetChildNodeList(childNode);
                }
            }
        }
        #endregion

        #region 检查节点间层级关系
        /// <summary>
        /// 递归检查节点间层级关系
        /// </summary>
        /// <param name="node"></param>
        public void CheckParentFlag(EMCheckNode node)
        {

            // Once a cycle has been found, further recursion stops at once.
            if (!IsChecked)
            {
                return;
            }
            // Fills node.BeParent, either from its row or, for the edited node, from CurrentNode.
            node.GetParentNode();
            // Example: the edited node A is given parent C, with C under B and B under A. The
            // climb goes A→C→B and then reaches A, so the check fails. The results land on this
            // instance, not on node.
            if (node.BeParent.NodeValue == CurrentNode.NodeValue)
            {
                IsChecked = false;
                return;
            }
            EMCheckNode parent;
            // A top-level node has an empty parent value, which matches no row, so the climb ends.
            foreach (DataRow dr in TreeDataSource.Tables[0].Rows)
            {
                if (dr[NodeValueField].ToString() == node.BeParent.NodeValue)
                {
                    parent = new EMCheckNode(dr[NodeValueField].ToString(), dr[NodeTextField].ToString());
                    parent.GetParentNode(dr[ParentNodeField].ToString());
                    // Ancestors are collected nearest first; SetNodeVal relies on this order to
                    // build the path root first.
                    ParentNodeList.Add(parent);
                    CheckParentFlag(parent);
                }
            }
        }

        /// <summary>
        /// 得到所有父节点集合
        /// </summary>
        public void SetParentNodeList()
        {
            if (TreeDataSource == null || TreeDataSource.Tables.Count == 0)
            {
                return;
            }
            GetParentNodeList(this);
        }
        /// <summary>
        /// 递归到顶层节点
        /// </summary>
        /// <param name="node"></param>
        private void GetParentNodeList(EMCheckNode node)
        {
            node.GetParentNode();
            // The edited node's row is excluded from the data source, so it is taken from CurrentNode.
            if (node != CurrentNode && node.BeParent.NodeValue == CurrentNode.NodeValue)
            {
                // When the climb reaches the edited node, CurrentNode itself is added, and
                // climbing continues from its stored parent if it has one.
                ParentNodeList.Add(CurrentNode);
                if (CurrentNode.BeParent != null && CurrentNode.BeParent.NodeValue != "")
                {
                    GetParentNodeList(CurrentNode);
                }
                return;
            }
            EMCheckNode parent;
            foreach (DataRow dr in TreeDataSource.Tables[0].Rows)
            {
                if (dr[NodeValueField].ToString() == node.BeParent.NodeValue)
                {
                    parent = new EMCheckNode(dr[NodeValueField].ToString(), dr[NodeTextField].ToString());
                    parent.GetParentNode(dr[ParentNodeField].ToString());
                    ParentNodeList.Add(parent);
                    // Climbing stops at a row whose parent value is empty.
                    if (parent.BeParent.NodeValue != "")
                    {
                        GetParentNodeList(parent);
                    }
                }
            }
        }
        #endregion

        #region 得到直接父节点
        /// <summary>
        /// 得到直接父节点
        /// </summary>
        /// <param name="parentNodeVal"></param>
        public void GetParentNode(string parentNodeVal)
        {
            // Builds a fresh placeholder parent with the given value, taking its text from the
            // matching row. The text is "" when no row matches, as happens for an empty value or
            // the edited node's value.
            if (TreeDataSource == null || TreeDataSource.Tables.Count == 0)
            {
                return;
            }
            BeParent = new EMCheckNode();
            BeParent.NodeValue = parentNodeVal;
            // The value goes into a literal filter, for example Code='A01'.
            DataRow[] drs = TreeDataSource.Tables[0].Select(NodeValueField + "='" + BeParent.NodeValue + "'");
            if (drs.Length > 0)
            {
                BeParent.NodeText = drs[0][NodeTextField].ToString();
            }
            else
            {
                BeParent.NodeText = "";
            }
        }
        private void GetParentNode()
        {
            // The edited node has no row to look up, so its parent is the one Check set on
            // CurrentNode.
            if (NodeValue == CurrentNode.NodeValue)
            {
                BeParent = CurrentNode.BeParent;
                return;
            }
            DataRow[] drs = TreeDataSource.Tables[0].Select(NodeValueField + "='" + NodeValue + "'");
            if (drs.Length > 0)
            {
                GetParentNode(drs[0][ParentNodeField].ToString());
            }
            else
            {
                // An unknown node gets an empty parent, which ends any climb that reaches it.
                BeParent = new EMCheckNode();
                BeParent.NodeValue = "";
                BeParent.NodeText = "";
            }
        }
        #endregion
    }

    // Success: the name the save (BusinessDataManager) checks a passed check by, the same value as Successed
    public enum EMNodeCheckResult { Successed, ChildrenError, SelfError, NotConfig, Success = Successed };
}
