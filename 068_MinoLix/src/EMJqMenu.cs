/*
 * Helpers for building menu markup as ASP.NET HTML controls. Each method creates a new anchor or
 * list-item control and returns it, leaving the caller to attach the result to a parent. None of
 * the methods add anything to this control's own Controls collection.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

/// <summary>
/// menu操作对象
/// </summary>
public class EMJqMenu : HtmlGenericControl
{
    //条目项
    int ItemCount;

    /// <summary>
    /// menu操作对象构造函数
    /// </summary>
    public EMJqMenu()
    {
    }

    /// <summary>
    /// 添加条目项
    /// </summary>
    /// <param name="title">条目名称</param>
    /// <returns></returns>
    public HtmlAnchor AddItem(string title)
    {
        // ItemCount only counts calls to AddItem. The returned anchor carries just the title text
        // and is not added to this control.
        ItemCount++;
        HtmlAnchor link = new HtmlAnchor();
        link.InnerText = title;
        return link;
    }

    /// <summary>
    /// 给指定的条目添加子条目项
    /// </summary>
    /// <param name="contentText">子条目名称</param>
    /// <param name="clienteventfunction">子条目点击触发方法名</param>
    /// <returns></returns>
    public HtmlGenericControl AddSubItemContent(String contentText, string clienteventname, string clienteventfunction)
    {
        // Wraps the anchor in an li element. The event attribute is added as given, so
        // clienteventname is the attribute name (for example "onclick") and clienteventfunction is
        // its value.
        HtmlGenericControl htmlc = new HtmlGenericControl();
        htmlc.TagName = "li";
        HtmlAnchor link = new HtmlAnchor();
        link.InnerText = contentText;
        link.Attributes.Add(clienteventname, clienteventfunction);
        htmlc.Controls.Add(link);
        return htmlc;
    }

    /// <summary>
    /// 给指定的应用条目项添加下拉子条目项
    /// </summary>
    /// <param name="className">子条目的css名</param>
    /// <param name="strVal">子条目的值</param>
    /// <param name="title">子条目名称</param>
    /// <param name="clienteventfunction">子条目点击触发方法名</param>
    /// <returns></returns>
    public HtmlAnchor AddSubItemContent(String className, string strVal, string title, string clienteventname, string clienteventfunction)
    {
        HtmlAnchor link = new HtmlAnchor();
        // The class attribute is set only when className has text. disValue, on the next line, is
        // added unconditionally.
        if (!String.IsNullOrEmpty(className))
        {
            link.Attributes.Add("class", className);
        }
        link.Attributes.Add("disValue", strVal);
        // The event attribute is added only when both its name and its handler are non-empty.
        // Without them the entry renders as a plain anchor.
        if (!String.IsNullOrEmpty(clienteventname) && !String.IsNullOrEmpty(clienteventfunction))
        {
            link.Attributes.Add(clienteventname, clienteventfunction);
        }
        link.InnerText = title;

        return link;
    }
}
