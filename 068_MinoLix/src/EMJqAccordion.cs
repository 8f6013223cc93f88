/*
 * Builds accordion menu markup on top of a generic HTML element. AddItem creates a header anchor
 * and appends it directly to this control with a sequential ID. AddSubItemContent and AddSubItem
 * only construct div elements and return them for the caller to place. The header counter lives on
 * each instance, so IDs start again at 1 on every new control.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public class EMJqAccordion : HtmlGenericControl
{
    int ItemCount;

    public void AddItem(String MenuName, String title, String clienteventname, String clienteventfunction)
    {
        ItemCount++;
        HtmlAnchor item = new HtmlAnchor();
        item.InnerText = title;
        item.Attributes["width"] = "100%";
        item.Attributes["class"] = "menuitem  submenuheader";
        // ItemCount is incremented first, so the first header gets ContentDivId1, the second
        // ContentDivId2, and so on.
        item.ID = "ContentDivId" + ItemCount.ToString();
        item.Attributes.Add("MenuName", MenuName);
        // The caller picks both the attribute name and its value, for example a client event name
        // and a script call.
        item.Attributes.Add(clienteventname, clienteventfunction);

        this.Controls.Add(item);
        item.Attributes.Add("ContentDivId", item.ClientID); //加入后再取ClientID，才带命名容器前缀
    }

    public HtmlGenericControl AddSubItemContent(String contentText, String clienteventname, String clienteventfunction)
    {
        HtmlGenericControl htmlGenericControl = new HtmlGenericControl();
        htmlGenericControl.TagName = "div";
        HtmlAnchor htmlAnchor = new HtmlAnchor();
        // InnerHtml emits contentText as markup without encoding, unlike the header title set
        // through InnerText.
        htmlAnchor.InnerHtml = contentText;
        htmlAnchor.Attributes.Add(clienteventname, clienteventfunction);
        htmlAnchor.Attributes["href"] = "#";
        htmlGenericControl.Controls.Add(htmlAnchor);
        return htmlGenericControl;
    }

    public HtmlGenericControl AddSubItem()
    {
        HtmlGenericControl htmlGenericControl = new HtmlGenericControl("div");
        htmlGenericControl.Attributes["class"] = "submenu";
        return htmlGenericControl;
    }
}
