/*
 * Builds a project or contract tree for a web page from DataSets. PrepData picks, by TreeType, the
 * column names for text, value and parent, the top rows and the table to search. GetTopNodes then
 * makes root TreeNodes, and GetChildNodes recursively attaches every row whose parent column
 * equals a node's value. In PCTree mode each project node also gets a contract subtree, either
 * flat or grouped by payment direction with summed amounts. BuildEMTree converts the finished
 * TreeNode hierarchy into EMTreeNode lists with parent links.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Data;
using System.Linq;
using MinoLix.ZalvoTra;

namespace MinoLix.ProjectTree
{
    public class EMProjectTree
    {
        /// <summary>
        /// Column names chosen by PrepData and shared by BuildTopNodeDS, GetTopNodes and
        /// GetChildNodes, so every level reads the same columns.
        /// </summary>
        private String nodeTextField;
        private String nodeValueField;
        private String fatherField;

        /// <summary>
        /// topNodesDT holds only the root rows and allDataDT is the table searched for children.
        /// contractDT is the first table of AllContracts and feeds the contract subtrees.
        /// </summary>
        private DataTable topNodesDT;
        private DataTable projectDT;
        private DataTable contractDT;
        private DataTable allDataDT;

        /// <summary>
        /// Only the first table of each DataSet is read. The User sets supply the root rows and the
        /// All sets supply the descendants.
        /// </summary>
        public DataSet UserProjects { get; set; }
        public DataSet AllProjects { get; set; }
        public DataSet UserContracts { get; set; }
        public DataSet AllContracts { get; set; }
        public ProjectTreeType TreeType { get; set; }
        /// <summary>
        /// Only used in PCTree mode: true groups each project's contracts under receive, pay and
        /// empty direction nodes with amounts.
        /// </summary>
        public bool ShowCategory { get; set; }


        /// <summary>
        /// In each case fatherField is assigned before BuildTopNodeDS runs, because that method
        /// filters on it. PTree and PCTree set identical fields and differ only later in
        /// GetChildNodes. Any other TreeType leaves the fields as they were.
        /// </summary>
        private void PrepData()
        {
            if (AllContracts != null)
            {
                contractDT = AllContracts.Tables[0];
            }

            switch (TreeType)
            {
                case ProjectTreeType.PTree:
                    projectDT = AllProjects.Tables[0];
                    nodeTextField = "项目名称";
                    nodeValueField = "项目编号";
                    fatherField = "上级项目编号";
                    topNodesDT = BuildTopNodeDS(UserProjects).Tables[0];
                    allDataDT = projectDT;
                    break;
                case ProjectTreeType.CTree:
                    nodeTextField = "合同名称";
                    nodeValueField = "合同编号";
                    fatherField = "上级合同编号";
                    topNodesDT = BuildTopNodeDS(UserContracts).Tables[0];
                    allDataDT = contractDT;
                    break;
                case ProjectTreeType.PCTree:
                    projectDT = AllProjects.Tables[0];
                    nodeTextField = "项目名称";
                    nodeValueField = "项目编号";
                    fatherField = "上级项目编号";
                    topNodesDT = BuildTopNodeDS(UserProjects).Tables[0];
                    allDataDT = projectDT;
                    break;
                default:
                    break;
            }
        }




        /// <summary>
        /// Runs PrepData on every call, so changes to the input properties take effect on the next
        /// build. Each root then receives the subtree from GetChildNodes.
        /// </summary>
        public TreeNodeCollection BuildTree()
        {
            PrepData();
            TreeNodeCollection tncTopNodes = GetTopNodes();

            foreach (TreeNode tp in tncTopNodes)
            {
                TreeNodeCollection tncChilds = GetChildNodes(tp);
                foreach (TreeNode tc in tncChilds)
                {
                    tp.ChildNodes.Add(tc);
                }
            }
            return tncTopNodes;
        }


        /// <summary>
        /// Calls BuildTree and mirrors each root into an EMTreeNode. The top-level EMTreeNode
        /// objects are created without a Parent.
        /// </summary>
        public List<EMTreeNode> BuildEMTree()
        {
            List<EMTreeNode> EMList = new List<EMTreeNode>();

            TreeNodeCollection tncTopNodes = BuildTree();
            foreach (TreeNode tn in tncTopNodes)
            {
                EMTreeNode newEMNode = new EMTreeNode { Text = tn.Text, Value = tn.Value };
                newEMNode.ChildNodes = GetChildEMTreeNode(tn, newEMNode);
                EMList.Add(newEMNode);
            }

            return EMList;
        }


        /// <summary>
        /// Copies the children of treeNode recursively, setting each copy's Parent to the given
        /// EMTreeNode. A node without children yields null rather than an empty list, so leaf
        /// EMTreeNodes keep ChildNodes null.
        /// </summary>
        private List<EMTreeNode> GetChildEMTreeNode(TreeNode treeNode, EMTreeNode parent)
        {
            if (treeNode == null || treeNode.ChildNodes.Count == 0)
            {
                return null;
            }

            List<EMTreeNode> emTreeChild = new List<EMTreeNode>();

            foreach (TreeNode tn in treeNode.ChildNodes)
            {
                EMTreeNode newChild = new EMTreeNode { Text = tn.Text, Value = tn.Value, Parent = parent };
                if (tn.ChildNodes != null && tn.ChildNodes.Count > 0)
                {
                    newChild.ChildNodes = GetChildEMTreeNode(tn, newChild);
                }
                emTreeChild.Add(newChild);
            }

            return emTreeChild;
        }

       


        /// <summary>
        /// 获取根节点
        /// </summary>
        /// <returns></returns>
        private TreeNodeCollection GetTopNodes()
        {
            // Creates one node per root row. CTree roots call cNodeClick when clicked, and roots
            // of every other type call pNodeClick, each with the node value as argument.
            TreeNodeCollection tc = new TreeNodeCollection();
            for (int i = 0; i < topNodesDT.Rows.Count; i++)
            {
                TreeNode tn = new TreeNode();
                tn.Text = topNodesDT.Rows[i][nodeTextField].ToString();
                tn.Value = topNodesDT.Rows[i][nodeValueField].ToString();
                if (TreeType == ProjectTreeType.CTree)
                {
                    tn.NavigateUrl = "javascript:cNodeClick(\"" + tn.Value + "\")";
                }
                else
                {
                    tn.NavigateUrl = "javascript:pNodeClick(\"" + tn.Value + "\")";
                }

                tn.Expanded = false;

                tc.Add(tn);
            }

            return tc;
        }

        //递归获取节点
        private TreeNodeCollection GetChildNodes(TreeNode pNode)
        {
            TreeNodeCollection tncChilds = new TreeNodeCollection();

            // The contract node is added before the sub-projects. Because this method recurses,
            // every project node at every depth gets a contract node as its first child.
            if (TreeType == ProjectTreeType.PCTree)
            {
                if (ShowCategory)
                {
                    tncChilds.Add(GetCNodesByPNodeWithCategory(pNode));
                }
                else
                {
                    tncChilds.Add(GetCNodesByPNode(pNode));
                }
            }

            // Single quotes in the value are doubled for the DataTable filter syntax, e.g. the
            // value a'b gives the filter 上级项目编号='a''b'.
            DataRow[] rows = allDataDT.Select(fatherField + "='" + pNode.Value.Replace("'", "''") + "'");


            foreach (DataRow row in rows)
            {
                TreeNode child = new TreeNode();
                child.Text = row[nodeTextField].ToString();
                child.Value = row[nodeValueField].ToString();
                if (TreeType == ProjectTreeType.CTree)
                {
                    child.NavigateUrl = "javascript:cNodeClick(\"" + child.Value + "\")";
                }
                else
                {
                    child.NavigateUrl = "javascript:pNodeClick(\"" + child.Value + "\")";
                }

                child.Expanded = false;
                // Recursion follows the parent column downward and ends at a node that no row
                // names as its parent.
                TreeNodeCollection tncGrandson = GetChildNodes(child);
                foreach (TreeNode gc in tncGrandson)
                {
                    child.ChildNodes.Add(gc);
                }

                tncChilds.Add(child);
            }

            return tncChilds;
        }

        /// <summary>
        /// Contracts of the project are sorted by the trimmed 收付方向 value into three group nodes; a
        /// row with any other value joins no group. Each contract's text ends in its amount in
        /// parentheses, which SumUpChilds later parses.
        /// </summary>
        private TreeNode GetCNodesByPNodeWithCategory(TreeNode pNode)
        {
            DataTable cRows = GetCTableByProjID(pNode.Value);
            TreeNode ctnRoot = new TreeNode("合同");
            ctnRoot.Value = "HT";
            ctnRoot.Expanded = false;

            TreeNode tnIn = new TreeNode("收款合同");
            TreeNode tnOut = new TreeNode("付款合同");
            TreeNode tnEmpty = new TreeNode("空");
            for (int i = 0; i < cRows.Rows.Count; i++)
            {
                TreeNode cTN = new TreeNode();
                cTN.Text = cRows.Rows[i]["合同名称"] + "(" + cRows.Rows[i]["合同金额"] + ")";
                cTN.Value = cRows.Rows[i]["合同编号"].ToString();
                cTN.NavigateUrl = "javascript:cNodeClick(\"" + cTN.Value + "\")";
                switch (cRows.Rows[i]["收付方向"].ToString().Trim())
                {
                    case "收款":
                        tnIn.ChildNodes.Add(cTN);
                        break;
                    case "付款":
                        tnOut.ChildNodes.Add(cTN);
                        break;
                    case "":
                        tnEmpty.ChildNodes.Add(cTN);
                        break;
                }
            }

            // Each group's text gets its total appended, e.g. contracts of 100 and 200 make
            // 收款合同(300). An empty group becomes 空(0).
            tnIn.Text += "(" + SumUpChilds(tnIn).ToString() + ")";
            tnIn.Value = "inHT";
            tnOut.Text += "(" + SumUpChilds(tnOut).ToString() + ")";
            tnOut.Value = "outHT";
            tnEmpty.Text += "(" + SumUpChilds(tnEmpty).ToString() + ")";
            tnEmpty.Value = "emptyHT";

            tnIn.Expanded = false;
            // Clicking a group node expands it rather than selecting it.
            tnIn.SelectAction = TreeNodeSelectAction.Expand;
            tnOut.Expanded = false;
            tnOut.SelectAction = TreeNodeSelectAction.Expand;
            tnEmpty.Expanded = false;
            tnEmpty.SelectAction = TreeNodeSelectAction.Expand;
            ctnRoot.ChildNodes.Add(tnIn);
            ctnRoot.ChildNodes.Add(tnOut);
            ctnRoot.ChildNodes.Add(tnEmpty);
            // This is summed after the group texts were extended, so the root adds the three group
            // totals. For example, 300 + 50 + 0 gives 合同(总金额:350).
            ctnRoot.Text += "(总金额:" + SumUpChilds(ctnRoot).ToString() + ")";
            ctnRoot.SelectAction = TreeNodeSelectAction.Expand;
            return ctnRoot;
        }

        /// <summary>
        /// Flat variant: contract nodes show names only, without amounts, under one 合同 node with
        /// value Contract.
        /// </summary>
        private TreeNode GetCNodesByPNode(TreeNode pNode)
        {
            DataTable cRows = GetCTableByProjID(pNode.Value);
            TreeNode ctnRoot = new TreeNode();
            ctnRoot.Text = "合同";
            ctnRoot.Value = "Contract";
            ctnRoot.Expanded = false;
            ctnRoot.SelectAction = TreeNodeSelectAction.Expand;

            for (int i = 0; i < cRows.Rows.Count; i++)
            {
                TreeNode ctn = new TreeNode();
                ctn.Text = cRows.Rows[i]["合同名称"].ToString();
                ctn.Value = cRows.Rows[i]["合同编号"].ToString();
                ctn.NavigateUrl = "javascript:cNodeClick(\"" + ctn.Value + "\")";
                ctn.Expanded = false;
                ctnRoot.ChildNodes.Add(ctn);
            }

            return ctnRoot;

        }


        /// <summary>
        /// Clone copies only the column schema, and the matching rows are imported, so the result
        /// keeps contractDT's columns. A null project id is filtered as an empty string.
        /// </summary>
        private DataTable GetCTableByProjID(string projID)
        {
            DataTable newDt = contractDT.Clone();
            foreach (DataRow row in contractDT.Select("项目编号='" + (projID ?? "").Replace("'", "''") + "'"))
            {
                newDt.ImportRow(row);
            }
            return newDt;
        }


        /// <summary>
        /// Reads the amount from each child's text. Splitting on both parentheses and reversing
        /// puts the last parenthesised segment second: 'A(100)' splits into 'A', '100', '' and
        /// yields 100, and 'A(b)(100)' also yields 100. A node without children sums to 0.
        /// </summary>
        private double SumUpChilds(TreeNode node)
        {
            if (node.ChildNodes.Count > 0)
            {
                double sum = 0;
                foreach (TreeNode child in node.ChildNodes)
                {
                    sum += double.Parse(child.Text.Split('(', ')').Reverse().ElementAt(1));
                }

                return sum;
            }
            return 0;
        }



        /// <summary>
        /// Keeps the rows of the first table whose parent column is empty or -1. A row naming any
        /// other parent is excluded, even when that parent is absent from the set.
        /// </summary>
        private DataSet BuildTopNodeDS(DataSet ProjOfUserDS)
        {
            DataSet tDS = new DataSet();
            //克隆表结构
            tDS = ProjOfUserDS.Clone();

            if (ProjOfUserDS.Tables[0].Rows.Count > 0)
            {
                DataTable tDT = ProjOfUserDS.Tables[0];

                for (int i = 0; i < tDT.Rows.Count; i++)
                {
                    String fatherStr = tDT.Rows[i][fatherField].ToString();
                    if (fatherStr == "" || fatherStr == "-1")
                    {
                        tDS.Tables[0].ImportRow(tDT.Rows[i]);
                    }
                }
            }
            return tDS;
        }

        /// <summary>
        /// Walks the 上级项目编号 chain upward and returns the topmost ancestor found; if SJBMID itself
        /// is missing, XMID is returned. Example: rows A (parent empty) and B (parent A) with the
        /// call (B, C) find B, recurse with (A, B), then find A with an empty parent and return A.
        /// </summary>
        private String GetProjectVirtualFathNode(String SJBMID, String XMID, DataSet DS)
        {
            DataRow[] dataRows = DS.Tables[0].Select("项目编号='" + (SJBMID ?? "").Replace("'", "''") + "'");
            int SZM = dataRows.Length;
            if (SZM < 1)//该项目不存在
            {
                return XMID;
            }
            else
            {
                if (dataRows[0]["上级项目编号"].ToString() == "")//上级项目不存在
                {
                    return SJBMID;
                }
                else
                {
                    return GetProjectVirtualFathNode(dataRows[0]["上级项目编号"].ToString(), dataRows[0]["项目编号"].ToString(), DS);
                }
            }
        }

    }
}
