/*
 * On every request, builds an EMGrid for the base table named by the TName and KeyField parameters
 * and places it, with its registered client script, in div_FatherControl.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.DS;
using BusinessPrimitive;
using MinoLix.Util;
using MilaVan;

public partial class WebPage_BaseData_BaseDataContent : EMSessionPage
{
    private int Width;
    private int Height;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender,e);

        string tableName = base.XmlParam.GetParamValue("TName").ToString();
        string KeyFieldName = base.XmlParam.GetParamValue("KeyField").ToString();
        string Lang = Server.UrlDecode(Request.QueryString["Lang"]);

        Width = this.PageWidth;
        Height = this.PageHeight;

        // The grid is 212 pixels narrower and 83 shorter than the page, so 1024×768 gives 812×685.
        Width -= 212;
        Height -= 83;
    
        FunctionEMGrid(tableName, KeyFieldName, Lang);  
    }
    private void FunctionEMGrid(string tableName, string KeyFieldName, string lang)
    {
        BaseData baseData = new BaseData(tableName, KeyFieldName, lang);
        EMGrid grid = baseData.GetEMGrid(Width,Height);
        grid.ClientScript = this.ClientScript;
        grid.RegScrollJs();
        // A fresh GUID as the key keeps this script block from colliding with any other
        // registration.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), grid.GetEMGridJs(), true); 
        this.div_FatherControl.Controls.Add(grid.FatherDiv);

    }

}
