/*
 * Renders the function picker. Page_Load sizes the frame and list panels from the iPageW and
 * iPageH query values, stores the GUID and sizes in hidden fields, and calls InitFunList.
 * InitFunList gets modules and menus from the field-config service and groups modules under menu
 * names in menu order. It writes one block of radio buttons for each menu that has modules, four
 * to a row. Each radio's value has the form code-name, the shape the DetailConfig page splits on
 * '-'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Language;
using MinoLix.Util;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.FunModuleDefaultFieldConfigService;
using EMDataCache;


public partial class WebPage_ConfigFunctionModuleDefaultField_FunctionModuleShowPage : EMSessionPage
{
    AccessROServer aROS;
    IFunModuleDefaultFieldConfigService link;
    protected void Page_Load(object sender, EventArgs e)
    {
         // The service link is set up before base.Page_Load and before InitFunList uses it.
         aROS = new AccessROServer();
        link = aROS.GetFunModuleDefaultFieldConfig();
        base.Page_Load(sender, e);
        // int.Parse throws if either query value is missing or not numeric.
        PageWidth = int.Parse(Request.QueryString["iPageW"]);
        PageHeight = int.Parse(Request.QueryString["iPageH"]);
        div_IfrmPan.Style.Add("Width", "600px");
        div_IfrmPan.Style.Add("Height", PageHeight.ToString()+"px");

        configFrame.Style.Add("Width", PageWidth.ToString() + "px");
        configFrame.Style.Add("Height", PageHeight.ToString() + "px");

        div_FunctionList.Style.Add("Width", "100%");
        // The list panel is 30px shorter than the frame height.
        div_FunctionList.Style.Add("Height", (PageHeight-30).ToString()+"px");

        hidGUID.Value = GUID;
        hidPageHeight.Value = PageHeight.ToString();
        hidPageWidth.Value = PageWidth.ToString();
        InitFunList();
    }

    private void InitFunList()
    {
        int count = 0;
        List<string> listMenuName = new List<string>();
        DataSet funlist = new DataSet();
        string outParas;
        string outMessage;

        if (link.GetSysModuleList(out outParas, out outMessage))
        {
            funlist = DSXmlConvertor.GetDSFromXml(outParas);
        }

        DataSet menulist;

        if (link.GetSysMenuList(out outParas, out outMessage))
        {
            menulist = DSXmlConvertor.GetDSFromXml(outParas);
        }
        else
        {
            // A failed menu request stops the page with the service's message.
            throw new Exception(outMessage);
        }
        //获取菜单名称
        for (int i = 0; i < menulist.Tables[0].Rows.Count; i++)
        {
            string menuName = menulist.Tables[0].Rows[i]["菜单名称"].ToString();

            // Keeps only the first occurrence of each menu name, so blocks follow the menu list's
            // order.
            if (!listMenuName.Contains(menuName))
            {
                listMenuName.Add(menuName);
            }

        }
        foreach (string item in listMenuName)
        {
            //创建分页及单选框控件
            HtmlGenericControl menuDiv = new HtmlGenericControl();
            // Single quotes are doubled so a name that contains one stays a valid DataTable filter
            // literal.
            DataRow[] selectFun = funlist.Tables[0].Select("菜单名称='" + item.Replace("'", "''") + "'");
            // A menu with no modules produces no block and does not advance count.
            if (selectFun.Length > 0)
            {
                menuDiv.TagName = "div";
                // Only the first block has no spacer table above its header.
                if (count == 0)
                {
                    menuDiv.InnerHtml += "<div style='background-color:#d7e8ff; font-size:11pt; font-weight:bold; border-bottom: silver 1px solid; '>&nbsp;&nbsp;" + item + "</div>";
                }
                else
                {
                    menuDiv.InnerHtml += "<div><table><tr><td align='center' style=''></td></tr></table></div>" +
                        "<div style='background-color:#d7e8ff; font-size:11pt; font-weight:bold; border-bottom: silver 1px solid; '>&nbsp;&nbsp;" + item + "</div>";
                }
                menuDiv.InnerHtml += "<table style=\"width:100%\">";

                // The four label columns share the width minus 80px: at PageWidth 880 each gets
                // 200px.
                int _iWidth = (PageWidth - 80) / 4;
                int i = 0;
                //绑定单选框控件
                for (int j = 0; j < selectFun.Length; j++)
                {
                    if (i % 4 == 0)
                    {
                        menuDiv.InnerHtml += "<tr>";
                    }
                    // All radios share the name menuItem, so only one function can be selected
                    // across every menu.
                    menuDiv.InnerHtml += "<td style='width:20px;'><input type=radio id='rad" + item + j + "' value='" + selectFun[j]["功能编号"].ToString() + "-" + selectFun[j]["功能名称"] + "' name='menuItem' /></td>";
                    menuDiv.InnerHtml += "<td style='width:" + _iWidth + "px;'><label>" + selectFun[j]["功能名称"] + "</label></td>";
                    if ((i + 1) % 4 == 0)
                    {
                        menuDiv.InnerHtml += "</tr>";
                    }
                    i++;
                }
                // Pads the last row: 6 functions leave i % 4 = 2, so 2 pairs of empty cells are
                // added before the row is closed.
                if (i % 4 != 0)
                {
                    int n = 4-(i % 4);
                    for (int j = 0; j < n; j++)
                    {
                        menuDiv.InnerHtml += "<td style='width:20px;'></td>";
                        menuDiv.InnerHtml += "<td style='width:" + _iWidth + "px;'></td>";
                    }
                    menuDiv.InnerHtml += "</tr>";
                }
                menuDiv.InnerHtml += "</table>";
                div_FunctionList.Controls.Add(menuDiv);
                count++;
            }
        }
    }
}
