/*
 * Models a serializable tree node with text, value, children, a parent link and an untyped tag,
 * and flattens the values of its descendants. IsReference keeps object identity, so the Parent
 * back-link and ChildNodes serialize without looping. GetChildValues takes the Value of each node
 * found by the private recursive walk.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace MinoLix.ZalvoTra
{
    [DataContract(IsReference = true)]
    public class EMTreeNode
    {
        private string text;
        private string value;
        private List<EMTreeNode> childNodes;
        private EMTreeNode parent;
        private object tag;

        [DataMember]
        public string Text
        {
            get { return text; }
            set { this.text = value; }
        }

        [DataMember]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        [DataMember]
        public List<EMTreeNode> ChildNodes
        {
            get { return childNodes; }
            set { this.childNodes = value; }
        }

        [DataMember]
        public EMTreeNode Parent
        {
            get { return parent; }
            set { this.parent = value; }
        }

        [DataMember]
        public object Tag
        {
            get { return tag; }
            set { this.tag = value; }
        }

        public List<string> GetChildValues()
        {
            List<EMTreeNode> childNodesSum = GetChildNodes(this);
            // An existing but empty child list also yields null, so callers get null and never an
            // empty list.
            if (childNodesSum == null || childNodesSum.Count == 0)
                return null;
            else
                return childNodesSum.Select(n => n.Value).ToList();
        }


        /// <summary>
        /// Walks in pre-order and leaves out the node itself: for A with children B (which has
        /// child C) and D, the result is B, C, D.
        /// </summary>
        private List<EMTreeNode> GetChildNodes(EMTreeNode node)
        {
            if (node == null || node.ChildNodes == null) return null;
            List<EMTreeNode> result = new List<EMTreeNode>();
            foreach (EMTreeNode node1 in node.ChildNodes)
            {
                result.Add(node1);
                // Keeps the null that the recursive call returns for a missing child list out of
                // AddRange, which would throw on it.
                if (node1.ChildNodes != null && node1.ChildNodes.Count > 0)
                {
                    result.AddRange(GetChildNodes(node1));
                }
            }
            return result;
        }
    }
}
