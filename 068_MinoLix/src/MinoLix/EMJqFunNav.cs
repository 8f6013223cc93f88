/*
 * Builds the markup of a collapsible navigation menu as server-side HTML controls. AddItem appends
 * a group-header anchor directly to this control, with a class and an onclick attribute that call
 * client script. AddSubItem returns a new div with class "submenu", and AddSubItemContent returns
 * a new li entry that holds a one-row table of icon and link. Neither returned control is attached
 * to anything here, so the caller must add entries to a submenu div and add that div to this
 * control or to the page.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace MinoLix
{
    public class EMJqFunNav : HtmlGenericControl
    {
        public EMJqFunNav()
        { }
        int ItemCount = 0;
        public void AddItem(string title, string id, string clienteventname, string clienteventfunction)
        {
            ItemCount++;
            HtmlAnchor a = new HtmlAnchor();
            a.InnerText = title;
            a.ID = id;
            a.Attributes["class"] = "menuitem  submenuheader";
            a.Attributes["onclick"] = "ClickGroupHead(this)";

            this.Controls.Add(a);
        }
        public HtmlGenericControl AddSubItemContent(string contentText, string clienteventname, string clienteventfunction)
        {
            return AddSubItemContent(contentText, clienteventname, clienteventfunction, "");
        }
        public HtmlGenericControl AddSubItemContent(string contentText, string clienteventname, string clienteventfunction, string FatherGroupId)
        {
            HtmlGenericControl div = new HtmlGenericControl();
            div.TagName = "li";
            // The three-argument overload passes an empty string for this fatherId attribute.
            div.Attributes["fatherId"] = FatherGroupId;
            //显示出效果样式
            div.Attributes["onmouseover"] = "ModuleMenuMouseOver(this)";
            div.Attributes["onmouseout"] = "ModuleMenuMouseOut(this)";
            div.Attributes.Add(clienteventname, clienteventfunction);
            HtmlAnchor a = new HtmlAnchor();
            a.InnerText = contentText;
            a.Attributes["href"] = "#";

            HtmlTable htmlTable = new HtmlTable();

            HtmlTableRow htmlTableRow = new HtmlTableRow();
            HtmlImage img = new HtmlImage();
            // The icon is fixed at 10 by 10 pixels and sits in the first cell, with the link text
            // in the second.
            img.Style.Value = "width:10px; height:10px";

            //显示列表菜单前的图标
            img.Src = "../Images/NavListIcon.gif";
            HtmlTableCell dingAHtmlTableCell = new HtmlTableCell();
            dingAHtmlTableCell.Controls.Add(img);
            HtmlTableCell dingHtmlTableCell = new HtmlTableCell();
            dingHtmlTableCell.Controls.Add(a);
            htmlTableRow.Cells.Add(dingAHtmlTableCell);
            htmlTableRow.Cells.Add(dingHtmlTableCell);
            htmlTable.Rows.Add(htmlTableRow);
            div.Controls.Add(htmlTable);
            return div;
        }
        public HtmlGenericControl AddSubItem()
        {
            HtmlGenericControl divsub = new HtmlGenericControl("div");
            divsub.Attributes["class"] = "submenu";
            return divsub;
        }
    }
}
