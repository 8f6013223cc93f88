/*
 * Renders the system modules as radio buttons grouped by menu, so the user can pick one module for
 * the sponsor function given by FunID. CreateModuleList reads the modules already configured for
 * that function, the module list and the menu list. It then writes one fieldset per menu into
 * funlist, with modules already configured shown in red.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxPivotGrid;
using System.Web.UI;

using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.Javascript;
using MinoLix.Language;

using DevExpress.Web;
using MilaVan;
using Newtonsoft.Json;


public   partial class WebPage_CiteInfo_ImportMappingData : EMSessionPage
{
    /// <summary>
    /// 导入一体化数据赞助商功能ID
    /// </summary>
    public int SponsorFunID=0;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // int.Parse throws if FunID is missing or not a whole number.
        this.SponsorFunID = int.Parse(Request.QueryString["FunID"]);
        hidGUID.Value = GUID;
        hidSponsorGNID.Value = this.SponsorFunID.ToString();
        CreateModuleList(Application);
    }
    public  void CreateModuleList(HttpApplicationState application)
    {
        AccessROServer accessro = new AccessROServer();
        List<string> MenuList = new List<string>();
        DataSet ds = new DataSet();
        string strResult = accessro.GetImportModMapDataService().GetConfigedModules(this.SponsorFunID);
        // Comma-separated ids of modules already configured for the sponsor function, matched
        // against 功能编号 below.
        List<string> listConfigedModules = strResult.Split(',').ToList ();
        string no, error = "";
        if (accessro.GetFunModuleDefaultFieldConfig().GetSysModuleList(out no, out error))
        {
       
             ds = DSXmlConvertor.GetDSFromXml(no);
        }
        DataSet dsMenu;
        if (accessro.GetFunModuleDefaultFieldConfig().GetSysMenuList(out no, out error))
        {
            dsMenu = DSXmlConvertor.GetDSFromXml(no);
        }
        else
        {
            throw new Exception(error);
        }


        // Collects distinct menu names in the order they first appear.
        for (int i = 0; i < dsMenu.Tables[0].Rows.Count; i++)
        {
            string menu = dsMenu.Tables[0].Rows[i]["菜单名称"].ToString();
            if (!(MenuList.Contains(menu)))
            {
                MenuList.Add(menu);
            }
        }
       

        StringBuilder sb = new StringBuilder();
        foreach (string item in MenuList)
        {
            // Single quotes are doubled so a menu name with a quote stays a valid Select filter.
            // Menus with no modules produce no fieldset.
            DataRow[] drs = ds.Tables[0].Select("菜单名称='" + item.Replace("'","''") + "'");
            if (drs.Length > 0)
            {
                sb.Append(@"<fieldset style=""width:100%;border-bottom:0px; border-top:solid 1px gray; border-left:0px; border-right:0px;"">");
                sb.Append(string.Format("<legend>{0}</legend>", item));
                sb.Append(@"<table style=""width: 100%"" border=""0px"" align=""center"">");
                for (int i = 0; i < drs.Length; i++)
                {
                    // Three radios per table row: a row opens at i = 0, 3, 6 and closes after i =
                    // 2, 5, 8, so 7 modules give rows of 3, 3 and 1.
                    if (i % 3 == 0)
                    {
                        sb.Append(@"<tr>"); ;
                    }
                    // All radios share the name a, so only one module can be chosen across every
                    // menu. The key field name rides along in keFieldName.
                    if (listConfigedModules.Contains(drs[i].EMGet<string>("功能编号")))
                    {
                        sb.Append(@"<td style=""width:220px;color:red;""><input type='radio' name='a' value='" + drs[i]["功能编号"].ToString() + "' keFieldName='" + drs[i]["关键字段名称"].ToString() + "'/>" + drs[i]["功能名称"].ToString() + "</td>");
                            

                    }
                    else
                    {
                        sb.Append(@"<td style=""width:220px""><input type='radio' name='a' value='" + drs[i]["功能编号"].ToString() + "' keFieldName='" + drs[i]["关键字段名称"].ToString() + "'/>" + drs[i]["功能名称"].ToString() + "</td>");

                    }
                    if ((i + 1) % 3 == 0)
                    {
                        sb.Append(@"</tr>"); ;
                    }
                }

                
                sb.Append(@"</table></fieldset>");
                // Reassigned as the builder grows, so after the loop funlist holds every menu's
                // fieldset.
                funlist.InnerHtml = sb.ToString();
               
            }
        }
    }
}
