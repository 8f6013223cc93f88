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
        public MenuItem() { Items = new MenuItemCollection(); Image = new ImageProperties(); Visible = true; Enabled = true; }
        public MenuItem(string text) : this() { Text = text; }
        public MenuItem(string text, string name) : this(text) { Name = name; }
        public MenuItem(string text, string name, string imageUrl) : this(text, name) { Image.Url = imageUrl; }
        public MenuItem(string text, string name, string imageUrl, string navigateUrl) : this(text, name, imageUrl) { NavigateUrl = navigateUrl; }
        public string Text { get; set; }
        public string Name { get; set; }
        public string ToolTip { get; set; }
        public string NavigateUrl { get; set; }
        public string Target { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public bool BeginGroup { get; set; }
        public bool DropDownMode { get; set; }
        public ImageProperties Image { get; private set; }
        public MenuItemCollection Items { get; private set; }
    }

    public class MenuItemCollection : List<MenuItem>
    {
        public MenuItem Add(string text) { return AddItem(new MenuItem(text)); }
        public MenuItem Add(string text, string name) { return AddItem(new MenuItem(text, name)); }
        public MenuItem Add(string text, string name, string imageUrl) { return AddItem(new MenuItem(text, name, imageUrl)); }
        public MenuItem Add(string text, string name, string imageUrl, string navigateUrl) { return AddItem(new MenuItem(text, name, imageUrl, navigateUrl)); }
        MenuItem AddItem(MenuItem item) { Add(item); return item; }
        public MenuItem FindByName(string name) { return this.FirstOrDefault(i => i.Name == name); }
    }

    public class MenuItemEventArgs : EventArgs
    {
        public MenuItemEventArgs(MenuItem item) { Item = item; }
        public MenuItem Item { get; private set; }
    }
    public delegate void MenuItemEventHandler(object source, MenuItemEventArgs e);

    /// <summary>A menu written as nested lists of links; a post back "item name" raises ItemClick.</summary>
    public class ASPxMenu : ASPxWebControl, IPostBackEventHandler
    {
        public ASPxMenu() : base(HtmlTextWriterTag.Ul) { Items = new MenuItemCollection(); HorizontalPopOutImage = new ImageProperties(); }
        public MenuItemCollection Items { get; private set; }
        public ImageProperties HorizontalPopOutImage { get; private set; }
        public bool AutoPostBack { get; set; }
        public event MenuItemEventHandler ItemClick;

        protected override void RenderContents(HtmlTextWriter writer) { RenderItems(writer, Items); }

        void RenderItems(HtmlTextWriter writer, IList<MenuItem> items)
        {
            foreach (MenuItem item in items.Where(i => i.Visible))
            {
                writer.Write("<li" + (string.IsNullOrEmpty(item.Name) ? "" : " data-name=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\"")
                    + (item.BeginGroup ? " class=\"dxm-beginGroup\"" : "") + ">");
                string href = !string.IsNullOrEmpty(item.NavigateUrl) ? item.NavigateUrl
                    : AutoPostBack && Page != null ? "javascript:" + Page.ClientScript.GetPostBackEventReference(this, item.Name ?? item.Text) : "javascript:void(0)";
                writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\""
                    + (string.IsNullOrEmpty(item.Target) ? "" : " target=\"" + HttpUtility.HtmlAttributeEncode(item.Target) + "\"")
                    + (string.IsNullOrEmpty(item.ToolTip) ? "" : " title=\"" + HttpUtility.HtmlAttributeEncode(item.ToolTip) + "\"")
                    + (item.Enabled ? "" : " disabled=\"disabled\"") + ">");
                if (!string.IsNullOrEmpty(item.Image.Url))
                    writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(item.Image.Url)) + "\" alt=\"\" />");
                writer.Write(HttpUtility.HtmlEncode(item.Text ?? ""));
                writer.Write("</a>");
                if (item.Items.Count > 0)
                {
                    writer.Write("<ul" + (item.DropDownMode ? " class=\"dxm-dropDown\"" : "") + ">");
                    RenderItems(writer, item.Items);
                    writer.Write("</ul>");
                }
                writer.Write("</li>");
            }
        }

        static MenuItem Find(IList<MenuItem> items, string name)
        {
            foreach (MenuItem i in items)
            {
                if (i.Name == name || (i.Name == null && i.Text == name)) return i;
                MenuItem sub = Find(i.Items, name);
                if (sub != null) return sub;
            }
            return null;
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            MenuItem item = Find(Items, eventArgument);
            MenuItemEventHandler h = ItemClick;
            if (item != null && h != null) h(this, new MenuItemEventArgs(item));
        }
    }

    public class BorderSettings
    {
        public BorderStyle BorderStyle { get; set; }
        public Unit BorderWidth { get; set; }
        public System.Drawing.Color BorderColor { get; set; }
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
        bool visible = true;
        public string Name { get; set; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
        public string NavigateUrl { get; set; }
        public new bool Visible { get { return visible; } set { visible = value; } }
        public int Index { get; internal set; }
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
        public TabPage FindByName(string name) { return this.FirstOrDefault(p => p.Name == name); }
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
        public bool EnableTabScrolling { get; set; }
        public bool EncodeHtml { get; set; }
        public bool AutoPostBack { get; set; }
        public TabAlign TabAlign { get; set; }
        public Unit TabSpacing { get; set; }
        public ContentStyle ContentStyle { get; private set; }
        public event TabControlEventHandler TabClick;
        public event EventHandler ActiveTabChanged;

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<ul class=\"dxtc-strip\" style=\"text-align:" + TabAlign.ToString().ToLowerInvariant() + "\">");
            foreach (TabPage p in TabPages.Where(t => t.Visible))
            {
                string caption = EncodeHtml ? HttpUtility.HtmlEncode(p.Text ?? "") : p.Text;
                string href = !string.IsNullOrEmpty(p.NavigateUrl) ? p.NavigateUrl
                    : AutoPostBack && Page != null ? "javascript:" + Page.ClientScript.GetPostBackEventReference(this, p.Index.ToString(CultureInfo.InvariantCulture)) : "javascript:void(0)";
                writer.Write("<li class=\"dxtc-tab" + (p.Index == ActiveTabIndex ? " dxtc-activeTab" : "") + "\""
                    + (TabSpacing.IsEmpty ? "" : " style=\"margin-right:" + TabSpacing.ToString(CultureInfo.InvariantCulture) + "\"")
                    + " data-name=\"" + HttpUtility.HtmlAttributeEncode(p.Name ?? "") + "\"><a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">" + caption + "</a></li>");
            }
            writer.Write("</ul>");
            foreach (TabPage p in TabPages.Where(t => t.Visible))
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
            TabControlEventHandler h = TabClick;
            if (h != null) h(this, new TabControlEventArgs(TabPages[index]));
            if (index != ActiveTabIndex)
            {
                ActiveTabIndex = index;
                EventHandler changed = ActiveTabChanged;
                if (changed != null) changed(this, EventArgs.Empty);
            }
        }
    }

    public class ASPxTabControl : ASPxPageControl { }

    /// <summary>The content of a splitter pane.</summary>
    public class SplitterContentControl : ContentControl { }

    /// <summary>One pane of a splitter: its size, state, style, nested panes and content.</summary>
    public class SplitterPane
    {
        public SplitterPane() { Panes = new SplitterPaneCollection(); PaneStyle = new AppearanceStyle(); ContentCollection = new List<SplitterContentControl>(); Visible = true; }
        public string Name { get; set; }
        public Unit Size { get; set; }
        public bool Collapsed { get; set; }
        public bool Visible { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowCollapseBackwardButton { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowCollapseForwardButton { get; set; }
        public AppearanceStyle PaneStyle { get; private set; }
        public SplitterPaneCollection Panes { get; private set; }
        public List<SplitterContentControl> ContentCollection { get; private set; }
    }

    public class SplitterPaneCollection : List<SplitterPane>
    {
        public SplitterPane Add(string name) { SplitterPane p = new SplitterPane { Name = name }; Add(p); return p; }
    }

    /// <summary>Panes written as nested blocks side by side (or stacked); collapsed or hidden panes are not shown.</summary>
    public class ASPxSplitter : ASPxWebControl
    {
        public ASPxSplitter() { Panes = new SplitterPaneCollection(); }
        public SplitterPaneCollection Panes { get; private set; }
        public Orientation Orientation { get; set; }

        protected override void RenderContents(HtmlTextWriter writer) { RenderPanes(writer, Panes, Orientation); }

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
        public NavBarItem() { Image = new ImageProperties(); Visible = true; }
        public NavBarItem(string text, string name, string imageUrl) : this() { Text = text; Name = name; Image.Url = imageUrl; }
        public string Text { get; set; }
        public string Name { get; set; }
        public string NavigateUrl { get; set; }
        public bool Visible { get; set; }
        public ImageProperties Image { get; private set; }
    }

    public class NavBarItemCollection : List<NavBarItem>
    {
        public NavBarItem Add(string text) { return Add(text, text, null); }
        public NavBarItem Add(string text, string name) { return Add(text, name, null); }
        public NavBarItem Add(string text, string name, string imageUrl) { NavBarItem i = new NavBarItem(text, name, imageUrl); Add(i); return i; }
    }

    public class NavBarGroup
    {
        public NavBarGroup() { Items = new NavBarItemCollection(); Visible = true; }
        public NavBarGroup(string text, string name) : this() { Text = text; Name = name; }
        public string Text { get; set; }
        public string Name { get; set; }
        public bool Expanded { get; set; }
        public bool Visible { get; set; }
        public NavBarItemCollection Items { get; private set; }
    }

    public class NavBarGroupCollection : List<NavBarGroup>
    {
        public NavBarGroup Add(string text) { return Add(text, text); }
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
            foreach (NavBarGroup g in Groups.Where(x => x.Visible))
            {
                writer.Write("<div class=\"dxnb-group\" data-name=\"" + HttpUtility.HtmlAttributeEncode(g.Name ?? "") + "\"><div class=\"dxnb-header\">"
                    + HttpUtility.HtmlEncode(g.Text ?? "") + "</div><ul" + (g.Expanded ? "" : " style=\"display:none\"") + ">");
                foreach (NavBarItem i in g.Items.Where(x => x.Visible))
                {
                    writer.Write("<li data-name=\"" + HttpUtility.HtmlAttributeEncode(i.Name ?? "") + "\"><a href=\""
                        + HttpUtility.HtmlAttributeEncode(string.IsNullOrEmpty(i.NavigateUrl) ? "javascript:void(0)" : i.NavigateUrl) + "\">");
                    if (!string.IsNullOrEmpty(i.Image.Url)) writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(i.Image.Url)) + "\" alt=\"\" />");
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

    /// <summary>A hidden block shown on the client as a popup window.</summary>
    public class ASPxPopupControl : ASPxWebControl
    {
        public string HeaderText { get; set; }
        public string ContentUrl { get; set; }
        public bool ShowOnPageLoad { get; set; }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (!ShowOnPageLoad) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            if (!string.IsNullOrEmpty(HeaderText)) writer.AddAttribute(HtmlTextWriterAttribute.Title, HeaderText);
        }
        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(ContentUrl))
                writer.Write("<iframe frameborder=\"0\" src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(ContentUrl)) + "\"></iframe>");
            base.RenderContents(writer);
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
        public object Value
        {
            get { return SelectedItem == null ? null : SelectedItem.Value; }
            set { SelectedItem = Items.FindByValue(value); }
        }
        public string Text { get { return SelectedItem == null ? null : SelectedItem.Text; } }
        public event EventHandler SelectedIndexChanged;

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
        public void RaisePostDataChangedEvent() { EventHandler h = SelectedIndexChanged; if (h != null) h(this, EventArgs.Empty); }
    }

    /// <summary>A check box whose state comes back with the post.</summary>
    public class ASPxCheckBox : ASPxWebControl, IPostBackDataHandler
    {
        public ASPxCheckBox() : base(HtmlTextWriterTag.Input) { }
        public bool Checked { get; set; }
        public string Text { get; set; }
        public event EventHandler CheckedChanged;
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
        public void RaisePostDataChangedEvent() { EventHandler h = CheckedChanged; if (h != null) h(this, EventArgs.Empty); }
    }

    /// <summary>A site map data source that starts at the node of StartingNodeUrl of the named provider.</summary>
    public class ASPxSiteMapDataSource : SiteMapDataSource { }

    /// <summary>A column of the site map control.</summary>
    public class SiteMapColumn { }
}
