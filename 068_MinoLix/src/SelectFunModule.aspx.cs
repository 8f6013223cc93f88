/*
 * Builds a single-choice picker of system function modules grouped by menu, on every request
 * including postbacks. Page_Load reads the page size from the iPageW and iPageH query values,
 * sizes the containers, opens the field-config service, runs the base page load and copies GUID
 * and the sizes into hidden fields. InitFunList fetches the menu and module lists as XML datasets
 * and collects the distinct menu names. For each menu that has modules, it adds a div holding a
 * heading and a four-per-row table of radio buttons to div_FunctionList.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ContractMgrService.ROService.FunModuleDefaultFieldConfigService;
using RemObjects.SDK.Types;
using ContractMgrService;
using MinoLix.Util.Xml;

public partial class WebPage_SelectFunModule : EMSessionPage
{
    /// <summary>
    /// Set in Page_Load from AccessROServer and used by InitFunList for both remote list calls.
    /// </summary>
    private ContractMgrService.ROService.FunModuleDefaultFieldConfigService.IFunModuleDefaultFieldConfigService link = null;

    private AccessROServer aROS;
    protected void Page_Load(object sender, EventArgs e)
    {
        // int.Parse throws if iPageW or iPageH is missing or not numeric.
        PageWidth = int.Parse(Request.QueryString["iPageW"]);                                               //获取页面宽度
        PageHeight = int.Parse(Request.QueryString["iPageH"]);                                              //获取页面高度

        this.div_IfrmPan.Style.Add("Width", "100%");
        this.div_IfrmPan.Style.Add("Height", PageHeight.ToString() + "px");                                 

        this.configFrame.Style.Add("Width", PageWidth.ToString() + "px");
        this.configFrame.Style.Add("Height", PageHeight.ToString() + "px");

        this.div_FunctionList.Style.Add("Width", "100%"); 
        // The function list is 30 px shorter than the frame area.
        this.div_FunctionList.Style.Add("Height", ((PageHeight - 30) + "px"));

        aROS = new AccessROServer();
        link = aROS.GetFunModuleDefaultFieldConfig();
        //检查是否登陆
        base.Page_Load(sender, e);

        this.hidGUID.Value = GUID;
        this.hidPageHeight.Value = PageHeight.ToString();
        this.hidPageWidth.Value = PageWidth.ToString();

        InitFunList();    
    }

    /// <summary>
    /// 初始化功能列表
    /// </summary>
    private void InitFunList()
    {
        // Counts rendered menu groups; only the first one gets a heading without the spacer table
        // above it.
        int iIndex = 0;
        List<String> listMenu = new List<String>();                                             //保存菜单名称列表                  
        DataSet dsSysModuleList = new DataSet();                                                //系统模块列表数据集

        string strXMLString;
        string strErrorInfo;

        // 获取从服务器远程调用到系统模块数据集
        if (link.GetSysModuleList(out strXMLString, out strErrorInfo))
        {
            // When the module list call fails, this step is skipped and dsSysModuleList stays a
            // dataset without tables.
            dsSysModuleList = DSXmlConvertor.GetDSFromXml(strXMLString);
        }

        DataSet dsSysMenuList;

        if (link.GetSysMenuList(out strXMLString, out strErrorInfo))
        {
            dsSysMenuList = DSXmlConvertor.GetDSFromXml(strXMLString);
        }
        else
        {
            // A failed menu list call ends the page, with the service's error text as the
            // exception message.
            throw new Exception(strErrorInfo);
        }

        // Collects distinct menu names in first-seen order; the Contains check keeps a name that
        // appears on several rows from being added twice.
        for (int iMenuRowNum = 0; iMenuRowNum < dsSysMenuList.Tables[0].Rows.Count; iMenuRowNum++)
        {
            string strMenuName = dsSysMenuList.Tables[0].Rows[iMenuRowNum]["菜单名称"].ToString();
            if (!listMenu.Contains(strMenuName))
            {
                listMenu.Add(strMenuName);
            }           
        }

        //循环菜单列表
        foreach (string strItem in listMenu)
        {
            var tableContainer = new HtmlGenericControl();                                          //创建一个新的HtmlGenericControl对象 存储HTML代码
            // Single quotes are doubled, as DataTable filter syntax requires, so a menu name
            // containing an apostrophe still matches.
            DataRow[] Drmenu = dsSysModuleList.Tables[0].Select("菜单名称='" + strItem.Replace("'", "''") + "'");
                                                                                                    //准备菜单内相应数据行列表
            if (Drmenu.Length > 0)
            {
                tableContainer.TagName = "div";
                //是否是第一个系统模块菜单
                if (iIndex == 0)
                {
                    tableContainer.InnerHtml = tableContainer.InnerHtml + "<div style='background-color:#d7e8ff; font-size:11pt; font-weight:bold; border-bottom: silver 1px solid; '>&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strItem) + "</div>";
                }
                else
                {
                    tableContainer.InnerHtml = tableContainer.InnerHtml + "<div><table><tr><td align='center' style=''></td></tr></table></div><div style='background-color:#d7e8ff; font-size:11pt; font-weight:bold; border-bottom: silver 1px solid; '>&nbsp;&nbsp;" + HttpUtility.HtmlEncode(strItem) + "</div>";
                }

                
                tableContainer.InnerHtml += "<table style=\"width:100%;\">";
                // Example: PageWidth 880 gives (880 - 80) / 4 = 200 px per label cell.
                int iContentWidth = (PageWidth - 80) / 4;                                       //每行显示4列，减去的80是行外边距内边距的和，每列宽度相同
                int iCount = 0;                                                                 //每行数据显示的数量，超过4项就换行

                for (int iRowIndex = 0; iRowIndex < Drmenu.Length; iRowIndex++)
                {   
                    //检查是否换行
                    if (iCount % 4 == 0)
                    {
                        // A new row starts at iCount 0, 4, 8 and so on; each module adds two
                        // cells, a 20 px radio cell and a label cell.
                        tableContainer.InnerHtml += "<tr>";
                    }
                    // Every radio shares the name menuItem, so only one module can be selected
                    // across all groups; the value joins 功能编号 and 功能名称 with a hyphen, and the id
                    // joins rad, the menu name and the row index.
                    tableContainer.InnerHtml += "<td style='width:20px;'><input type=radio id='rad" + HttpUtility.HtmlEncode(strItem + iRowIndex) + "' value='" + HttpUtility.HtmlEncode(Drmenu[iRowIndex]["功能编号"].ToString() + "-" + Drmenu[iRowIndex]["功能名称"].ToString()) + "' name='menuItem' /></td>";
                    tableContainer.InnerHtml += "<td style='width:" + iContentWidth + "px;'><label>" + HttpUtility.HtmlEncode(Drmenu[iRowIndex]["功能名称"].ToString()) + "</label></td>";

                    //检查是否换行
                    if ((iCount + 1) % 4 == 0)
                    {
                        tableContainer.InnerHtml += "</tr>";
                    }
                    iCount++;
                }

                // Pads an unfinished last row with empty cell pairs and closes it. Example: 6
                // modules leave iCount % 4 = 2, so 2 pairs are added; 8 modules need no padding
                // because the loop already closed the row.
                if (iCount % 4 != 0)
                {
                    int iRemainLinkCount = 4 - iCount % 4;

                    for (int iAdd = 0; iAdd < iRemainLinkCount; iAdd++)
                    {
                        tableContainer.InnerHtml += "<td style='width:20px;'></td>";
                        tableContainer.InnerHtml += "<td style='width:" + iContentWidth + "px;'></td>";
                    }

                    tableContainer.InnerHtml += "</tr>";
                }

                tableContainer.InnerHtml += "</table>";
                // Menus with no modules were skipped above without advancing iIndex.
                this.div_FunctionList.Controls.Add(tableContainer);
                iIndex++;
            }            
        }        
    }
}
