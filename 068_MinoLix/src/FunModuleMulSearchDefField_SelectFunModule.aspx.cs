/*
 * Builds a radio-button picker of function modules grouped by menu, sized from the iPageW and
 * iPageH query values. Page_Load sizes the list container and creates the service link that
 * InitFunList needs. It then runs the base page load and copies GUID and the page size into hidden
 * fields. InitFunList reads the module and menu lists, collects the distinct menu names, and
 * appends a titled block for each menu that has modules, with four radio options per table row.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using MinoLix.Util.Xml;
using MinoLix.FormatDraft;

/// <summary>
/// 功能模块选择界面
/// </summary>
public partial class WebPage_FunModuleMulSearchDefField_SelectFunModule : EMFormatDraft
{
    protected void Page_Load(object sender, EventArgs e)
    {
        PageWidth = int.Parse(Request.QueryString["iPageW"]);
        PageHeight = int.Parse(Request.QueryString["iPageH"]);

        div_FunctionList.Style.Add("Width", PageWidth.ToString() + "px");
        // The list is 60px shorter than the page; for example, iPageH=500 gives 440px.
        div_FunctionList.Style.Add("Height", (PageHeight - 60).ToString() + "px");
        // The link is created here because InitFunList, called at the end, depends on it.
        aROS = new AccessROServer();
        link = aROS.GetCategoryServer();

        base.Page_Load(sender, e);

        hidGUID.Value = GUID;
        this.hidPageHeight.Value = PageHeight.ToString();
        this.hidPageWidth.Value = PageWidth.ToString();

        InitFunList();
    }

    /// <summary>
    /// 加载功能列表树
    /// </summary>
    private void InitFunList()
    {
        List<String> menuName = new List<String>();

        //取得所有模块
        DataSet dsModule = new DataSet();
        string msg;
        string strxml;
        if (link.GetSysModuleList(out strxml, out msg))
        {
            dsModule = DSXmlConvertor.GetDSFromXml(strxml);
        }

        DataSet dsMenu;

        //取得所有菜单项
        if (link.GetSysMenuList(out strxml, out msg))
        {
            dsMenu = DSXmlConvertor.GetDSFromXml(strxml);
        }
        else
        {
            // Only a failed menu-list call raises; the service message becomes the exception text.
            throw new Exception(msg);
        }


        //取菜单
        for (int i = 0; i < dsMenu.Tables[0].Rows.Count; i++)
        {
            String strMenu = dsMenu.Tables[0].Rows[i]["菜单名称"].ToString();

            // Each menu name is kept once, in first-seen order, and that order sets the order of
            // the groups.
            if (!menuName.Contains(strMenu))
            {
                menuName.Add(strMenu);
            }
        }

        //根据菜单分组列出功能 
        
        foreach(String s in menuName)
        {
        HtmlGenericControl divMenuType = new HtmlGenericControl();
        // Single quotes are doubled so that the menu name is a valid literal in the
        // DataTable.Select filter.
        DataRow[] drs = dsModule.Tables[0].Select("菜单名称='"+s.Replace("'","''")+"'");
        if (drs.Length > 0)
        {
            divMenuType.TagName = "div";
            divMenuType.InnerHtml += "<div><table><tr><td align='center' style=''></td></tr></table></div>";
            divMenuType.InnerHtml += "<div style='background-color:#d7e8ff; font-size:11pt; font-weight:bold; border-bottom: silver 1px solid; '>" + "&nbsp;&nbsp;" + HttpUtility.HtmlEncode(s) + "</div>";

            //使用表格存放选项
            divMenuType.InnerHtml += "<table style=\"width:100%\">";
            // Each of the four label columns gets a quarter of the width left after 80px; for
            // example, 800px gives 180px.
            int colWidth = (PageWidth- 80) / 4;
            int count = 0;
            for (int j = 0; j < drs.GetLength(0); j++)
            {
                //定期创建行。结尾添加行标签.
                if (count % 4 == 0)
                {
                    divMenuType.InnerHtml += "<tr>";
                }
                // The radio value joins function number and name with a hyphen. The shared name
                // menuItem allows one function to be picked across all groups. Each id combines
                // the menu name and the index, so each label targets its own radio.
                divMenuType.InnerHtml += @"<td style='width:20px;'><input type=radio id='rad" + HttpUtility.HtmlEncode(s + j) + "' value='" + HttpUtility.HtmlEncode(drs[j]["功能编号"].ToString() + "-" + drs[j]["功能名称"].ToString()) + "' name='menuItem' /></td>";
                divMenuType.InnerHtml += "<td style='width:" + colWidth + @"px;'><label for='rad" + HttpUtility.HtmlEncode(s + j) + "'>" + HttpUtility.HtmlEncode(drs[j]["功能名称"].ToString()) + "</label></td>"
                        ;
                if ((count +1) % 4 == 0)
                {
                    divMenuType.InnerHtml += "</tr>";
                }
                count++;
            }
            divMenuType.InnerHtml += "</table>";
            div_FunctionList.Controls.Add(divMenuType);  
        }
        }
        
    }
    #region 属性

    private AccessROServer aROS;

    public int PageWidth,PageHeight;

    private IContractCategoryService link;

    #endregion
}
