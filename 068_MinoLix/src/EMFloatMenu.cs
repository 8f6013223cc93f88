/*
 * Builds a small floating menu as HTML. A root EMFloatMenu keeps a list of child EMFloatMenu
 * items, each holding a text and a client-side function name, and renders them either into a
 * string with ToHTML or into a page element through a startup script with Create. AddItem always
 * returns the root, so chained calls add siblings to the same list. CreateShowPage writes a
 * separate hidden panel with an iframe and registers the script that hides it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;

/// <summary>
/// EMFloatMenu 的摘要说明
/// </summary>
public class EMFloatMenu
{
    /// <summary>
    /// 浮动菜单列表
    /// </summary>
    List<EMFloatMenu> menuList;
    /// <summary>
    /// 默认事件
    /// </summary>
    private string _dufaultEventName = "";
    /// <summary>
    /// 菜单CSS名
    /// </summary>
    private string _menuItemCssName;
    private string _menuItemText;
    private string _clientEvent;
    /// <summary>
    /// dufaultClientEvent is the function used by the single-argument AddItem; menuItemCssName is
    /// copied to every child and becomes the class of each rendered item.
    /// </summary>
    public EMFloatMenu(string dufaultClientEvent,string menuItemCssName)
	{
        menuList=new List<EMFloatMenu>();
        _dufaultEventName=dufaultClientEvent;
        _menuItemCssName = menuItemCssName;
	}
    public string MenuItemText
    {
        get { return _menuItemText; }
        set { _menuItemText = value; }
    }
    public string ClientEvent
    {
        get { return _clientEvent; }
        set { _clientEvent = value; }
    }
    /// <summary>
    /// The child gets clientEventName as both its default and its event, and ToHTML later compares
    /// these two to pick the onclick form.
    /// </summary>
    public EMFloatMenu AddItem(string menuItemText, string clientEventName)
    {
        EMFloatMenu emf = new EMFloatMenu(clientEventName, _menuItemCssName);
        emf.MenuItemText = menuItemText;
        emf.ClientEvent = clientEventName;
        menuList.Add(emf);
        return this;

    }
    public EMFloatMenu AddItem(string menuItemText)
    {
        EMFloatMenu emf = new EMFloatMenu(_dufaultEventName, _menuItemCssName);
        emf.MenuItemText = menuItemText;
        emf.ClientEvent = _dufaultEventName;
        menuList.Add(emf);
        return this;
    }
    /// <summary>
    /// Example: items "A" and "B" with event "go" render as div fm_0 with onclick go('A') and div
    /// fm_1 with onclick go('B'). The script then sets innerHTML of the element with id
    /// "floatNav"+panelID, which must already exist on the page.
    /// </summary>
    public void Create(System.Web.UI.Page page,string panelID)
    {
        StringBuilder builder = new StringBuilder();        
        string divID="floatNav"+panelID; 
        builder.Append("<div style=\"width: 20px;\">");
        int i = 0;
        foreach (EMFloatMenu EMFloatMenu in menuList)
        {
            String sId = "fm_" + i; 
            builder.AppendFormat("<div id='" + sId + "' onclick=\"{0}('{1}')\" class=\"{2}\" >{1}</div>", EMFloatMenu.ClientEvent, EMFloatMenu.MenuItemText, _menuItemCssName);
            i++;
        }
        builder.Append("</div>");
        // JavaScriptStringEncode with true wraps both the id and the markup in quotes.
        // CreateShowPage registers under the same pair, typeof(string) and "", and a page keeps
        // only the first startup script registered under one type and key.
        page.ClientScript.RegisterStartupScript(typeof(string), "", "document.getElementById(" + System.Web.HttpUtility.JavaScriptStringEncode(divID, true) + ").innerHTML=" + System.Web.HttpUtility.JavaScriptStringEncode(builder.ToString(), true) + ";", true); 
       
    }

    public string ToHTML()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("<div style=\"width: 20px;\">");
        foreach (EMFloatMenu EMFloatMenu in menuList)
        {
            // An item whose event equals its own default gets onclick event('text'); otherwise the
            // event string is placed in onclick as written, with no text argument.
            if (EMFloatMenu.ClientEvent == EMFloatMenu._dufaultEventName)
            {
                builder.AppendFormat("<div onclick=\"{0}('{1}')\" class=\"{2}\" >{1}</div>", EMFloatMenu.ClientEvent, EMFloatMenu.MenuItemText, _menuItemCssName);
            }
            else
            {
                builder.AppendFormat("<div onclick=\"{0}\" class=\"{2}\" >{1}</div>", EMFloatMenu.ClientEvent, EMFloatMenu.MenuItemText, _menuItemCssName);
            }
        }
        builder.Append("</div>");
        return builder.ToString();

    }

    /// <summary>
    /// 创建流程轨迹div层
    /// </summary>
    /// <param name="page"></param>
    /// <param name="panelID"></param>
    public void CreateShowPage(System.Web.UI.Page page, string panelID)
    {
        StringBuilder builder = new StringBuilder();
        // The fixed ids LinkDivPage, IframeLinkDivPage and the two image ids allow one such panel
        // per page, and HideLinkDivPage finds the panel by the LinkDivPage id.
        builder.Append("<div id=\"LinkDivPage\"  style=\"position:absolute; width: 158px; height: 80%;border:solid 1px #618bc5; cursor: default; display: none; \" >");
        builder.Append("<table style=\"width: 100%; height:15px; background:#99BBE8; border-bottom:solid 1px Gray; color:White; font-weight:bold;\"><tr>");
        builder.Append("<td align=\"center\" style=\"color:Black; display:none;\" id=\"linkTitleLeft\"></td>");
        builder.Append("<td><img id=\"ImgLinkToLeft\" src=\"../Images/layout_button_right.gif\" onclick=\"HideLinkDivPage();\"  style=\"display:none\"/></td>");
        builder.Append("<td align=\"right\"><img id=\"ImgLinkToRight\" src=\"../Images/layout_button_left.gif\" onclick=\"HideLinkDivPage();\" style=\"display:none\" /></td>");
        builder.Append("<td align=\"left\" style=\"color:Black;display:none;\" id=\"linkTitleRight\"></td></tr></table>");
        builder.Append("<iframe id=\"IframeLinkDivPage\" frameborder=\"0\" style=\"width: 100%; height:96%; background:#c4d8f1;\"></iframe></div>");
        page.ClientScript.RegisterStartupScript(typeof(string), "", "document.getElementById(" + System.Web.HttpUtility.JavaScriptStringEncode(panelID, true) + ").innerHTML=" + System.Web.HttpUtility.JavaScriptStringEncode(builder.ToString(), true) + ";", true);
        // This overload of RegisterStartupScript adds no script tags, so the script string carries
        // its own.
        page.ClientScript.RegisterStartupScript(typeof(string), "hidepage", "<script type=\"text/javascript\">function HideLinkDivPage(){document.getElementById(\"LinkDivPage\").style.display=\"none\";}</script>");
    }
    public void CreateShowPage(int iHeight, string panelId, int iWidth)
    {  
        HtmlGenericControl objDiv = new HtmlGenericControl();
        objDiv.ID = panelId;
        // Sizes are given in pixels; an iHeight of 300 becomes the style value "300px".
        objDiv.Style.Add("height", iHeight + "px"); 
        objDiv.Style.Add("width", iWidth + "px");
        objDiv.Style.Add("position", "absolute");
        HtmlTable objTbl = new HtmlTable();
    }
}
