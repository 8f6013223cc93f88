// Stand-in for DevExpress.Web's base control, editors and data-edit event args: written from the project's calls, not the vendor's library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web
{
    /// <summary>Client-side event handlers, written as a JavaScript object literal on the element.</summary>
    public class ClientSideEvents
    {
        readonly Dictionary<string, string> handlers = new Dictionary<string, string>();
        protected string Get(string name) { string v; return handlers.TryGetValue(name, out v) ? v : null; }
        protected void Set(string name, string value) { handlers[name] = value; }
        public string ItemClick { get { return Get("ItemClick"); } set { Set("ItemClick", value); } }
        public string ButtonClick { get { return Get("ButtonClick"); } set { Set("ButtonClick", value); } }
        public string TabClick { get { return Get("TabClick"); } set { Set("TabClick", value); } }

        internal bool IsEmpty { get { return handlers.Count == 0; } }
        public override string ToString()
        {
            return "{" + string.Join(",", handlers.Where(h => !string.IsNullOrEmpty(h.Value)).Select(h => h.Key + ":" + h.Value).ToArray()) + "}";
        }
    }

    public class ImageProperties
    {
        public string Url { get; set; }
        public Unit Width { get; set; }
        public Unit Height { get; set; }
    }

    public class GridViewImages
    {
        public GridViewImages()
        {
            ExpandedButton = new ImageProperties(); CollapsedButton = new ImageProperties();
            DetailExpandedButton = new ImageProperties(); DetailCollapsedButton = new ImageProperties();
        }
        public string ImageFolder { get; set; }
        public ImageProperties ExpandedButton { get; private set; }
        public ImageProperties CollapsedButton { get; private set; }
        public ImageProperties DetailExpandedButton { get; private set; }
        public ImageProperties DetailCollapsedButton { get; private set; }
    }

    public class StylesBase
    {
        public string CssFilePath { get; set; }
        public string CssPostfix { get; set; }
    }

    /// <summary>Base of the web controls: client name, theme files and client events, written on the element.</summary>
    public class ASPxWebControl : WebControl
    {
        public ASPxWebControl() : this(HtmlTextWriterTag.Div) { }
        protected ASPxWebControl(HtmlTextWriterTag tag) : base(tag)
        {
            ClientSideEvents = new ClientSideEvents();
            Styles = new StylesBase();
            Images = new GridViewImages();
            Paddings = new Paddings();
        }
        /// <summary>
        /// Only written out as a data-client-name attribute; the vendor's controls create a
        /// client-side JavaScript object under this name, which nothing in this stub does.
        /// </summary>
        public string ClientInstanceName { get; set; }
        public string CssFilePath { get; set; }
        public string CssPostfix { get; set; }
        public string SpriteCssFilePath { get; set; }
        public ClientSideEvents ClientSideEvents { get; private set; }
        public StylesBase Styles { get; private set; }
        public GridViewImages Images { get; private set; }
        public Paddings Paddings { get; private set; }
        public DevExpress.Utils.DefaultBoolean RightToLeft { get; set; }

        // an item of a list of links (menu, tree): <li data-name><a href title><img />text</a>, left open for its children
        internal void WriteLinkItem(HtmlTextWriter writer, string name, string href, string toolTip, string imageUrl, string text)
        {
            writer.Write("<li" + (string.IsNullOrEmpty(name) ? "" : " data-name=\"" + HttpUtility.HtmlAttributeEncode(name) + "\"") + ">");
            writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\""
                + (string.IsNullOrEmpty(toolTip) ? "" : " title=\"" + HttpUtility.HtmlAttributeEncode(toolTip) + "\"") + ">");
            if (!string.IsNullOrEmpty(imageUrl))
                writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(imageUrl)) + "\" alt=\"\" />");
            writer.Write(HttpUtility.HtmlEncode(text ?? ""));
            writer.Write("</a>");
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (!string.IsNullOrEmpty(ClientInstanceName)) writer.AddAttribute("data-client-name", ClientInstanceName);
            if (!string.IsNullOrEmpty(CssPostfix)) writer.AddAttribute("data-css-postfix", CssPostfix);
            // Handlers are only written as the text of a data attribute; nothing here emits script
            // that attaches them to a client object, as the vendor's controls do.
            if (!ClientSideEvents.IsEmpty) writer.AddAttribute("data-client-events", ClientSideEvents.ToString());
            // Only True writes dir="rtl" and Default acts like False here, while the vendor's
            // controls take Default from the global right-to-left setting.
            if (RightToLeft == DevExpress.Utils.DefaultBoolean.True) writer.AddAttribute(HtmlTextWriterAttribute.Dir, "rtl");
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!string.IsNullOrEmpty(CssFilePath) && Page != null && Page.Header != null)
            {
                System.Web.UI.HtmlControls.HtmlLink link = new System.Web.UI.HtmlControls.HtmlLink();
                link.Href = string.Format(CultureInfo.InvariantCulture, CssFilePath, GetType().Name.Replace("ASPx", ""));
                link.Attributes["rel"] = "stylesheet";
                Page.Header.Controls.Add(link);
            }
        }
    }

    /// <summary>A list item of a combo box or list: text, value and image.</summary>
    public class ListEditItem
    {
        public ListEditItem(string text, object value) { Text = text; Value = value; }
        public ListEditItem(string text, object value, string imageUrl) : this(text, value) { ImageUrl = imageUrl; }
        public string Text { get; set; }
        public object Value { get; set; }
        public string ImageUrl { get; set; }
        public override string ToString() { return Text; }
    }

    public class ListEditItemCollection : List<ListEditItem>
    {
        public ListEditItem Add(string text, object value) { ListEditItem i = new ListEditItem(text, value); Add(i); return i; }
        public ListEditItem Add(string text) { return Add(text, text); }
        public ListEditItem FindByValue(object value)
        {
            string v = Convert.ToString(value, CultureInfo.InvariantCulture);
            return this.FirstOrDefault(i => Convert.ToString(i.Value, CultureInfo.InvariantCulture) == v);
        }
    }

    public class EditClientSideEvents : ClientSideEvents { }
    public class ButtonEditClientSideEvents : EditClientSideEvents { }

    /// <summary>How an editor shows a value: display format, client name and style.</summary>
    public class EditPropertiesBase
    {
        public EditPropertiesBase() { Style = new AppearanceStyle(); ClientSideEvents = new EditClientSideEvents(); }
        public string DisplayFormatString { get; set; }
        public string ClientInstanceName { get; set; }
        public int MaxLength { get; set; }
        public bool DisplayFormatInEditMode { get; set; }
        public AppearanceStyle Style { get; private set; }
        public EditClientSideEvents ClientSideEvents { get; protected set; }

        /// <summary>The value as text, by DisplayFormatString ("{0:n2}" or "n2").</summary>
        public virtual string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            string f = DisplayFormatString;
            if (string.IsNullOrEmpty(f)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (f.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, f, value);
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(f, CultureInfo.CurrentCulture) : value.ToString();
        }
    }

    public class TextBoxProperties : EditPropertiesBase { }
    public class MemoProperties : EditPropertiesBase { }
    public class SpinEditProperties : EditPropertiesBase { }

    public class DateEditProperties : EditPropertiesBase
    {
        public EditFormat EditFormat { get; set; }
        public string EditFormatString { get; set; }
        public override string GetDisplayText(object value)
        {
            if (string.IsNullOrEmpty(DisplayFormatString) && value is DateTime)
                return ((DateTime)value).ToString(EditFormat == EditFormat.Custom && !string.IsNullOrEmpty(EditFormatString) ? EditFormatString
                    : EditFormat == EditFormat.Date ? "d" : EditFormat == EditFormat.Time ? "t" : "g", CultureInfo.CurrentCulture);
            return base.GetDisplayText(value);
        }
    }

    public class TimeEditProperties : DateEditProperties { }
    public class CheckBoxProperties : EditPropertiesBase { }

    /// <summary>A combo box shows the text of the item whose value the cell holds.</summary>
    public class ComboBoxProperties : EditPropertiesBase
    {
        public ComboBoxProperties() { Items = new ListEditItemCollection(); }
        public ListEditItemCollection Items { get; private set; }
        public override string GetDisplayText(object value)
        {
            ListEditItem item = value == null ? null : Items.FindByValue(value);
            return item != null ? item.Text : base.GetDisplayText(value);
        }
    }

    public class EditButton
    {
        public EditButton() { Enabled = true; }
        public string Text { get; set; }
        public bool Enabled { get; set; }
    }

    public class EditButtonCollection : List<EditButton> { }

    public class ButtonEditProperties : EditPropertiesBase
    {
        public ButtonEditProperties() { Buttons = new EditButtonCollection(); base.ClientSideEvents = new ButtonEditClientSideEvents(); }
        public EditButtonCollection Buttons { get; private set; }
        public new ButtonEditClientSideEvents ClientSideEvents { get { return (ButtonEditClientSideEvents)base.ClientSideEvents; } }
    }

    /// <summary>A button that posts back and raises Click.</summary>
    public class ASPxButton : ASPxWebControl, IPostBackEventHandler
    {
        public ASPxButton() : base(HtmlTextWriterTag.Input) { }
        public string Text { get; set; }
        public event EventHandler Click;
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text ?? "");
            if (Page != null)
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(this, ""));
            base.AddAttributesToRender(writer);
        }
        /// <summary>
        /// Raises Click without validating the page; the vendor's button has CausesValidation on by
        /// default and validates before raising Click.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument) { EventHandler h = Click; if (h != null) h(this, EventArgs.Empty); }
    }
}

namespace DevExpress.Web.Data
{
    public delegate void ASPxStartRowEditingEventHandler(object sender, ASPxStartRowEditingEventArgs e);
    public delegate void ASPxDataInsertingEventHandler(object sender, ASPxDataInsertingEventArgs e);
    public delegate void ASPxDataUpdatingEventHandler(object sender, ASPxDataUpdatingEventArgs e);
    public delegate void ASPxDataDeletingEventHandler(object sender, ASPxDataDeletingEventArgs e);

    public class ASPxStartRowEditingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ASPxStartRowEditingEventArgs(object editingKeyValue) { EditingKeyValue = editingKeyValue; }
        public object EditingKeyValue { get; private set; }
    }

    public class ASPxDataInsertingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ASPxDataInsertingEventArgs(OrderedDictionary newValues) { NewValues = newValues; }
        public OrderedDictionary NewValues { get; private set; }
    }

    public class ASPxDataUpdatingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ASPxDataUpdatingEventArgs(OrderedDictionary keys, OrderedDictionary oldValues, OrderedDictionary newValues)
        { Keys = keys; OldValues = oldValues; NewValues = newValues; }
        public OrderedDictionary Keys { get; private set; }
        public OrderedDictionary OldValues { get; private set; }
        public OrderedDictionary NewValues { get; private set; }
    }

    public class ASPxDataDeletingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ASPxDataDeletingEventArgs(OrderedDictionary keys, OrderedDictionary values) { Keys = keys; Values = values; }
        public OrderedDictionary Keys { get; private set; }
        public OrderedDictionary Values { get; private set; }
    }
}
