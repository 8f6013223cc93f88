// Stand-in for DevExpress.Web's tree view: written from the project's calls, not the vendor's library.
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace DevExpress.Web
{
    /// <summary>A tree node: text, name, image and child nodes.</summary>
    public class TreeViewNode
    {
        public TreeViewNode() { Nodes = new TreeViewNodeCollection(); Image = new ImageProperties(); }
        public TreeViewNode(string text, string name, string imageUrl) : this() { Text = text; Name = name; Image.Url = imageUrl; }
        public string Text { get; set; }
        public string Name { get; set; }
        public bool Expanded { get; set; }
        public ImageProperties Image { get; private set; }
        public TreeViewNodeCollection Nodes { get; private set; }
    }

    public class TreeViewNodeCollection : List<TreeViewNode>
    {
        public TreeViewNode Add(string text) { return Add(text, null, null); }
        public TreeViewNode Add(string text, string name, string imageUrl)
        {
            TreeViewNode node = new TreeViewNode(text, name, imageUrl);
            Add(node);
            return node;
        }
    }

    /// <summary>A tree written as nested lists of links; a collapsed node's children are hidden.</summary>
    public class ASPxTreeView : ASPxWebControl
    {
        public ASPxTreeView() : base(HtmlTextWriterTag.Ul) { Nodes = new TreeViewNodeCollection(); }
        public TreeViewNodeCollection Nodes { get; private set; }

        protected override void RenderContents(HtmlTextWriter writer) { RenderNodes(writer, Nodes); }

        void RenderNodes(HtmlTextWriter writer, IList<TreeViewNode> nodes)
        {
            foreach (TreeViewNode node in nodes)
            {
                // Each node links to javascript:void(0), so nothing opens or closes in the browser
                // here, unlike DevExpress, whose tree view shows expand buttons that toggle nodes
                // on the client.
                WriteLinkItem(writer, node.Name, "javascript:void(0)", null, node.Image.Url, node.Text);
                if (node.Nodes.Count > 0)
                {
                    writer.Write("<ul" + (node.Expanded ? "" : " style=\"display:none\"") + ">");
                    RenderNodes(writer, node.Nodes);
                    writer.Write("</ul>");
                }
                writer.Write("</li>");
            }
        }
    }
}
