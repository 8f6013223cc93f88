// Stand-in for the ASTreeView control (Geekees.Common.Controls): written from the project's calls, not the vendor's library.
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Geekees.Common.Controls
{
    /// <summary>A tree node: its text, value, icon and child nodes.</summary>
    public class ASTreeViewNode
    {
        public ASTreeViewNode(string nodeText) : this(nodeText, nodeText, null) { }
        public ASTreeViewNode(string nodeText, string nodeValue, string nodeIcon)
        {
            NodeText = nodeText; NodeValue = nodeValue; NodeIcon = nodeIcon; ChildNodes = new List<ASTreeViewNode>();
        }
        public string NodeText { get; set; }
        internal string NodeValue { get; set; }
        internal string NodeIcon { get; set; }
        public List<ASTreeViewNode> ChildNodes { get; private set; }
        internal bool Expanded { get; set; }

        public void AppendChild(ASTreeViewNode child) { ChildNodes.Add(child); }

        internal virtual void RenderLabel(HtmlTextWriter writer) { writer.Write("<span>" + HttpUtility.HtmlEncode(NodeText ?? "") + "</span>"); }
    }

    /// <summary>A node written as a link, with extra attributes such as title and onclick.</summary>
    public class ASTreeViewLinkNode : ASTreeViewNode
    {
        public ASTreeViewLinkNode(string nodeText, string nodeValue) : base(nodeText, nodeValue, null) { AdditionalAttributes = new List<KeyValuePair<string, string>>(); }
        public string NavigateUrl { get; set; }
        public List<KeyValuePair<string, string>> AdditionalAttributes { get; private set; }

        internal override void RenderLabel(HtmlTextWriter writer)
        {
            writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(NavigateUrl ?? "#") + "\"");
            foreach (KeyValuePair<string, string> a in AdditionalAttributes)
                writer.Write(" " + a.Key + "=\"" + HttpUtility.HtmlAttributeEncode(a.Value) + "\"");
            writer.Write(">" + HttpUtility.HtmlEncode(NodeText ?? "") + "</a>");
        }
    }

    /// <summary>A tree written as nested lists; nodes deeper than ExpandDepth start collapsed.</summary>
    public class ASTreeView : WebControl
    {
        public ASTreeView() : base(HtmlTextWriterTag.Div) { RootNode = new ASTreeViewNode("root"); ExpandDepth = -1; }
        public ASTreeViewNode RootNode { get; private set; }
        /// <summary>How many levels show expanded; -1 shows all.</summary>
        public int ExpandDepth { get; set; }

        public void CollapseAll() { SetExpanded(RootNode, false); }
        static void SetExpanded(ASTreeViewNode node, bool expanded)
        {
            node.Expanded = expanded;
            foreach (ASTreeViewNode child in node.ChildNodes) SetExpanded(child, expanded);
        }

        protected override void RenderContents(HtmlTextWriter writer) { RenderNodes(writer, RootNode.ChildNodes, 0, true); }

        void RenderNodes(HtmlTextWriter writer, List<ASTreeViewNode> nodes, int depth, bool shown)
        {
            if (nodes.Count == 0) return;
            // A branch that starts collapsed is hidden only with an inline display:none style, and
            // this stub writes no script, so nothing in the page can open that branch again; the
            // ASTreeView library itself expands and collapses nodes in the browser.
            writer.Write("<ul" + (shown ? "" : " style=\"display:none\"") + ">");
            foreach (ASTreeViewNode node in nodes)
            {
                writer.Write("<li" + (node.NodeValue == null ? "" : " data-value=\"" + HttpUtility.HtmlAttributeEncode(node.NodeValue) + "\"") + ">");
                if (!string.IsNullOrEmpty(node.NodeIcon)) writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(node.NodeIcon)) + "\" alt=\"\" />");
                node.RenderLabel(writer);
                RenderNodes(writer, node.ChildNodes, depth + 1, node.Expanded || ExpandDepth < 0 || depth < ExpandDepth);
                writer.Write("</li>");
            }
            writer.Write("</ul>");
        }
    }
}
