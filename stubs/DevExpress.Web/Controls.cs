// Stand-in for DevExpress.Web's menu, page control, splitter, nav bar, callback and list controls: written from the project's calls, not the vendor's library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web
{
    public enum TabAlign { Left, Center, Right, Justify }

    /// <summary>A menu entry: text, name, image, link and sub-items.</summary>
    public class MenuItem
    {
        public MenuItem() { Items = new MenuItemCollection(); Image = new ImageProperties(); Visible = true; }
        public MenuItem(string text, string name) : this() { Text = text; Name = name; }
        public MenuItem(string text, string name, string imageUrl) : this(text, name) { Image.Url = imageUrl; }
        public MenuItem(string text, string name, string imageUrl, string navigateUrl) : this(text, name, imageUrl) { NavigateUrl = navigateUrl; }
        public string Text { get; set; }
        public string Name { get; set; }
        public string ToolTip { get; set; }
        public string NavigateUrl { get; set; }
        public bool Visible { get; set; }
        public bool DropDownMode { get; set; }
        public ImageProperties Image { get; private set; }
        public MenuItemCollection Items { get; private set; }
    }

    public class MenuItemCollection : List<MenuItem>
    {
        public MenuItem Add(string text, string name) { return AddItem(new MenuItem(text, name)); }
        public MenuItem Add(string text, string name, string imageUrl) { return AddItem(new MenuItem(text, name, imageUrl)); }
        public MenuItem Add(string text, string name, string imageUrl, string navigateUrl) { return AddItem(new MenuItem(text, name, imageUrl, navigateUrl)); }
        MenuItem AddItem(MenuItem item) { Add(item); return item; }
    }

    /// <summary>A menu written as nested lists of links; the client ItemClick handler gets the item by its name.</summary>
    public class ASPxMenu : ASPxWebControl
    {
        public ASPxMenu() : base(HtmlTextWriterTag.Ul) { Items = new MenuItemCollection(); HorizontalPopOutImage = new ImageProperties(); }
        public MenuItemCollection Items { get; private set; }
        /// <summary>
        /// The menu keeps this image but never writes it, so sub-menus get no pop-out arrow.
        /// </summary>
        public ImageProperties HorizontalPopOutImage { get; private set; }

        protected override void RenderContents(HtmlTextWriter writer) { RenderItems(writer, Items); }

        void RenderItems(HtmlTextWriter writer, IList<MenuItem> items)
        {
            foreach (MenuItem item in items.Where(i => i.Visible))
            {
                string href = !string.IsNullOrEmpty(item.NavigateUrl) ? item.NavigateUrl : "javascript:void(0)";
                WriteLinkItem(writer, item.Name, href, item.ToolTip, item.Image.Url, item.Text);
                if (item.Items.Count > 0)
                {
                    writer.Write("<ul" + (item.DropDownMode ? " class=\"dxm-dropDown\"" : "") + ">");
                    RenderItems(writer, item.Items);
                    writer.Write("</ul>");
                }
                writer.Write("</li>");
            }
        }
    }

    public class BorderSettings
    {
        public BorderStyle BorderStyle { get; set; }
        public Unit BorderWidth { get; set; }
    }

    public class ContentStyle : AppearanceStyle
    {
        public ContentStyle() { Border = new BorderSettings(); }
        public BorderSettings Border { get; private set; }
    }

    /// <summary>Holds the content of a tab page or pane.</summary>
    public class ContentControl : Control { }

    /// <summary>One tab: its caption and, as child controls, its content.</summary>
    public class TabPage : Control
    {
        public string Name { get; set; }
        public string Text { get; set; }
        internal int Index { get; set; }
    }

    public class TabPageCollection : List<TabPage>
    {
        readonly ASPxPageControl owner;
        internal TabPageCollection(ASPxPageControl owner) { this.owner = owner; }
        public new void Add(TabPage page)
        {
            page.Index = Count;
            if (string.IsNullOrEmpty(page.ID)) page.ID = "T" + Count.ToString(CultureInfo.InvariantCulture);
            base.Add(page);
            owner.Controls.Add(page);
        }
        public TabPage Add(string text) { return Add(text, null); }
        public TabPage Add(string text, string name) { TabPage p = new TabPage { Text = text, Name = name }; Add(p); return p; }
    }

    public class TabControlEventArgs : EventArgs
    {
        public TabControlEventArgs(TabPage tab) { Tab = tab; }
        public TabPage Tab { get; private set; }
    }
    public delegate void TabControlEventHandler(object source, TabControlEventArgs e);

    /// <summary>Tabs written as a list of captions and one content block per tab; only the active one shows.</summary>
    public class ASPxPageControl : ASPxWebControl, IPostBackEventHandler
    {
        public ASPxPageControl() { TabPages = new TabPageCollection(this); ContentStyle = new ContentStyle(); EncodeHtml = true; }
        public TabPageCollection TabPages { get; private set; }
        public int ActiveTabIndex { get; set; }
        public TabPage ActiveTabPage
        {
            get { return ActiveTabIndex >= 0 && ActiveTabIndex < TabPages.Count ? TabPages[ActiveTabIndex] : null; }
            set { ActiveTabIndex = TabPages.IndexOf(value); }
        }
        /// <summary>
        /// Tab scrolling is stored only. Rendering ignores it, unlike DevExpress, which adds scroll
        /// buttons to a crowded tab strip.
        /// </summary>
        public bool EnableTabScrolling { get; set; }
        public bool EncodeHtml { get; set; }
        public TabAlign TabAlign { get; set; }
        public Unit TabSpacing { get; set; }
        /// <summary>
        /// Rendering never applies this style or its border, so it changes nothing on the page.
        /// </summary>
        public ContentStyle ContentStyle { get; private set; }
        /// <summary>Raised on the server when a tab is clicked; with a handler, tabs post back.</summary>
        public event TabControlEventHandler TabClick;

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<ul class=\"dxtc-strip\" style=\"text-align:" + TabAlign.ToString().ToLowerInvariant() + "\">");
            foreach (TabPage p in TabPages)
            {
                string caption = EncodeHtml ? HttpUtility.HtmlEncode(p.Text ?? "") : p.Text;
                string href = TabClick != null && Page != null ? "javascript:" + Page.ClientScript.GetPostBackEventReference(this, p.Index.ToString(CultureInfo.InvariantCulture)) : "javascript:void(0)";
                writer.Write("<li class=\"dxtc-tab" + (p.Index == ActiveTabIndex ? " dxtc-activeTab" : "") + "\""
                    + (TabSpacing.IsEmpty ? "" : " style=\"margin-right:" + TabSpacing.ToString(CultureInfo.InvariantCulture) + "\"")
                    + " data-name=\"" + HttpUtility.HtmlAttributeEncode(p.Name ?? "") + "\"><a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">" + caption + "</a></li>");
            }
            writer.Write("</ul>");
            foreach (TabPage p in TabPages)
            {
                writer.Write("<div class=\"dxtc-content\"" + (p.Index == ActiveTabIndex ? "" : " style=\"display:none\"") + ">");
                p.RenderControl(writer);
                writer.Write("</div>");
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            int index;
            if (!int.TryParse(eventArgument, out index) || index < 0 || index >= TabPages.Count) return;
            ActiveTabIndex = index;
            TabControlEventHandler h = TabClick;
            if (h != null) h(this, new TabControlEventArgs(TabPages[index]));
        }
    }

    /// <summary>The content of a splitter pane.</summary>
    public class SplitterContentControl : ContentControl { }

    /// <summary>One pane of a splitter: its size, state, style, nested panes and content (markup: &lt;Panes&gt; and &lt;ContentCollection&gt;).</summary>
    [ParseChildren(true)]
    public class SplitterPane
    {
        public SplitterPane() { Panes = new SplitterPaneCollection(); PaneStyle = new AppearanceStyle(); ContentCollection = new List<SplitterContentControl>(); Visible = true; }
        public Unit Size { get; set; }
        public bool Collapsed { get; set; }
        public bool Visible { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowCollapseBackwardButton { get; set; }
        public AppearanceStyle PaneStyle { get; private set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SplitterPaneCollection Panes { get; private set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<SplitterContentControl> ContentCollection { get; private set; }
    }

    public class SplitterPaneCollection : List<SplitterPane> { }

    /// <summary>Panes written as nested blocks side by side (or stacked); collapsed or hidden panes are not shown.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class ASPxSplitter : ASPxWebControl
    {
        public ASPxSplitter() { Panes = new SplitterPaneCollection(); }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SplitterPaneCollection Panes { get; private set; }

        /// <summary>The panes' contents join the control tree, so the page finds, loads and posts back their controls.</summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddContents(Panes);
        }

        void AddContents(IList<SplitterPane> panes)
        {
            foreach (SplitterPane pane in panes)
            {
                foreach (SplitterContentControl content in pane.ContentCollection)
                    if (content.Parent == null) Controls.Add(content);
                AddContents(pane.Panes);
            }
        }

        protected override void RenderContents(HtmlTextWriter writer) { RenderPanes(writer, Panes, Orientation.Horizontal); }

        void RenderPanes(HtmlTextWriter writer, IList<SplitterPane> panes, Orientation orientation)
        {
            foreach (SplitterPane pane in panes)
            {
                if (!pane.Visible) continue;
                Panel block = new Panel();
                pane.PaneStyle.AddTo(block);
                block.CssClass = "dxsplPane";
                if (orientation == Orientation.Horizontal) block.Style["float"] = "left";
                if (!pane.Size.IsEmpty) block.Style[orientation == Orientation.Horizontal ? "width" : "height"] = pane.Size.ToString(CultureInfo.InvariantCulture);
                if (pane.Collapsed) block.Style["display"] = "none";
                if (pane.ShowCollapseBackwardButton != DevExpress.Utils.DefaultBoolean.False)
                    block.Attributes["data-collapse-backward"] = "true";
                block.RenderBeginTag(writer);
                if (pane.Panes.Count > 0)
                    RenderPanes(writer, pane.Panes, orientation == Orientation.Horizontal ? Orientation.Vertical : Orientation.Horizontal);
                foreach (SplitterContentControl content in pane.ContentCollection) content.RenderControl(writer);
                block.RenderEndTag(writer);
            }
        }
    }

    /// <summary>A nav bar item: text, name (carrying the command) and image.</summary>
    public class NavBarItem
    {
        public NavBarItem(string text, string name, string imageUrl) { Text = text; Name = name; ImageUrl = imageUrl; }
        public string Text { get; set; }
        public string Name { get; set; }
        internal string ImageUrl { get; set; }
    }

    public class NavBarItemCollection : List<NavBarItem>
    {
        public NavBarItem Add(string text, string name, string imageUrl) { NavBarItem i = new NavBarItem(text, name, imageUrl); Add(i); return i; }
    }

    public class NavBarGroup
    {
        public NavBarGroup(string text, string name) { Items = new NavBarItemCollection(); Text = text; Name = name; }
        public string Text { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// This defaults to false, so a new group renders with its items hidden until Expanded is
        /// set. In DevExpress a new group starts expanded.
        /// </summary>
        public bool Expanded { get; set; }
        public NavBarItemCollection Items { get; private set; }
    }

    public class NavBarGroupCollection : List<NavBarGroup>
    {
        public NavBarGroup Add(string text, string name) { NavBarGroup g = new NavBarGroup(text, name); Add(g); return g; }
        public NavBarGroup FindByName(string name) { return this.FirstOrDefault(g => g.Name == name); }
    }

    /// <summary>Groups written as headed lists of item links; collapsed groups hide their items.</summary>
    public class ASPxNavBar : ASPxWebControl
    {
        public ASPxNavBar() { Groups = new NavBarGroupCollection(); }
        public NavBarGroupCollection Groups { get; private set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (NavBarGroup g in Groups)
            {
                writer.Write("<div class=\"dxnb-group\" data-name=\"" + HttpUtility.HtmlAttributeEncode(g.Name ?? "") + "\"><div class=\"dxnb-header\">"
                    + HttpUtility.HtmlEncode(g.Text ?? "") + "</div><ul" + (g.Expanded ? "" : " style=\"display:none\"") + ">");
                foreach (NavBarItem i in g.Items)
                {
                    writer.Write("<li data-name=\"" + HttpUtility.HtmlAttributeEncode(i.Name ?? "") + "\"><a href=\"javascript:void(0)\">");
                    if (!string.IsNullOrEmpty(i.ImageUrl)) writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(i.ImageUrl)) + "\" alt=\"\" />");
                    writer.Write(HttpUtility.HtmlEncode(i.Text ?? "") + "</a></li>");
                }
                writer.Write("</ul></div>");
            }
        }
    }

    /// <summary>Arguments of a client callback: the parameter sent and the result returned.</summary>
    public class CallbackEventArgs : EventArgs
    {
        public CallbackEventArgs(string parameter) { Parameter = parameter; }
        public string Parameter { get; private set; }
        public string Result { get; set; }
    }
    public delegate void CallbackEventHandler(object source, CallbackEventArgs e);

    /// <summary>A control with no markup of its own that runs Callback for a client call and returns its Result.</summary>
    public class ASPxCallback : ASPxWebControl, ICallbackEventHandler
    {
        string result;
        public event CallbackEventHandler Callback;
        public void RaiseCallbackEvent(string eventArgument)
        {
            CallbackEventArgs e = new CallbackEventArgs(eventArgument);
            CallbackEventHandler h = Callback;
            if (h != null) h(this, e);
            result = e.Result;
        }
        public string GetCallbackResult() { return result ?? ""; }
    }

    /// <summary>A block the client shows as a popup window; it starts hidden.</summary>
    public class ASPxPopupControl : ASPxWebControl
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
        }
    }

    /// <summary>A drop-down list of items; the selected value comes back with the post.</summary>
    public class ASPxComboBox : ASPxWebControl, IPostBackDataHandler
    {
        public ASPxComboBox() : base(HtmlTextWriterTag.Select) { Items = new ListEditItemCollection(); SelectedIndex = -1; }
        public ListEditItemCollection Items { get; private set; }
        public int SelectedIndex { get; set; }
        public ListEditItem SelectedItem
        {
            get { return SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null; }
            set { SelectedIndex = Items.IndexOf(value); }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }
        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < Items.Count; i++)
                writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(Convert.ToString(Items[i].Value, CultureInfo.InvariantCulture)) + "\""
                    + (i == SelectedIndex ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(Items[i].Text ?? "") + "</option>");
        }
        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            ListEditItem item = Items.FindByValue(postCollection[postDataKey]);
            int index = item == null ? -1 : Items.IndexOf(item);
            if (index == SelectedIndex) return false;
            SelectedIndex = index;
            return true;
        }
        /// <summary>
        /// The body is empty, so a changed selection raises no server event. DevExpress's combo box
        /// raises SelectedIndexChanged and ValueChanged on the server.
        /// </summary>
        public void RaisePostDataChangedEvent() { }
    }

    /// <summary>A list of items shown open (every item a row); the selected value comes back with the post.</summary>
    public class ASPxListBox : ASPxComboBox
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Size, Math.Max(Items.Count, 2).ToString(CultureInfo.InvariantCulture));
            base.AddAttributesToRender(writer);
        }
    }

    /// <summary>A check box whose state comes back with the post.</summary>
    public class ASPxCheckBox : ASPxWebControl, IPostBackDataHandler
    {
        public ASPxCheckBox() : base(HtmlTextWriterTag.Input) { }
        public bool Checked { get; set; }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (Checked) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            base.AddAttributesToRender(writer);
        }
        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            bool now = postCollection[postDataKey] != null;
            if (now == Checked) return false;
            Checked = now;
            return true;
        }
        /// <summary>
        /// The body is empty, so a changed state raises no server event. DevExpress's check box
        /// raises CheckedChanged on the server.
        /// </summary>
        public void RaisePostDataChangedEvent() { }
    }

    /// <summary>A site map data source that starts at the node of StartingNodeUrl of the named provider.</summary>
    public class ASPxSiteMapDataSource : SiteMapDataSource { }

    /// <summary>A column of the site map control.</summary>
    public class SiteMapColumn { }
}
