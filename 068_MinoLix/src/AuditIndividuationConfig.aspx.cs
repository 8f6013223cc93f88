/*
 * Builds the personalized auditor configuration page for the current user. On every load it reads
 * the GUID and window size from the query string, asks the service wrapper for the user's auditor
 * configuration as XML, converts it to a DataSet and renders it as a read-only grid sized to the
 * window. When that call succeeds, it also builds an XML search condition on the user's employee
 * number and stores the returned search key in a hidden field. The width and height fields carry
 * the window size from Page_Load into GetContractEMGrid, so they must be parsed before the grid is
 * created.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util;
using MilaVan;
using MinoLix.Util.Xml;
using MinoLix.Util.XmlCondition;
using MinoLix.CreateSearchDataXml;
using EMDataCache;


/// <summary>
/// 方法功能：个性化审核配置
/// </summary>
public partial class WebPage_AuditIndividuationConfig_AuditIndividuationConfig : EMSessionPage
{
    private int width;
    private int height;
    private AuditIndividuationConfig_SerWrap AuditIndividuationConfig=new AuditIndividuationConfig_SerWrap();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        HidGUID.Value = Request.QueryString["GUID"];
        // int.Parse throws if winW or winH is missing or not numeric, and the page has no fallback
        // size.
        width = int.Parse(Request.QueryString["winW"]);
        height = int.Parse(Request.QueryString["winH"]);

        string errInfo = "";
        string pAuditorDS = "";
        DataSet DS_pAuditor = new DataSet();
        string userID = EMSessionBaseInfo.CurrentUserID;
        HidUserID.Value = userID;

        // When the service call returns false, no grid is rendered and HidPreCondition is not set
        // here.
        if (AuditIndividuationConfig.GetAuditorCongfigDs(userID, out pAuditorDS, out errInfo))
        {
            DS_pAuditor = DSXmlConvertor.GetDSFromXml(pAuditorDS);
            // The captions assume table 0 has AuditorID and AuditorUser columns; if either column
            // is missing, this line fails.
            DS_pAuditor.Tables[0].Columns["AuditorID"].Caption = "审核人编号";
            DS_pAuditor.Tables[0].Columns["AuditorUser"].Caption = "审核人姓名";
            FunctionEMGrid(DS_pAuditor);
            HidPreCondition.Value = GetProCondition(userID);
        }
    }

    private string GetProCondition(string userID)
    {
        XmlConditionBuilder xcb = new XmlConditionBuilder();
        // The single condition matches the employee number field with Like against userID and is
        // joined with AND.
        xcb.AppendSelCondition(1, "员工编号", EnumOperator.Like, EnumFieldDataType.String, EnumConditionType.Value, userID, 1, EnumLinkLogic.AND);
        string condition = XmlOperator.GetOuterXml(XmlOperator.Load(xcb.GetXmlCondition()), "root");


        EMClientDataCache cache = new EMClientDataCache();
        cache.DataCacheContainer = Application;

        EMGetSearchDataXml gsdxml = new EMGetSearchDataXml();
        gsdxml.Language = EMSessionBaseInfo.Language;
        gsdxml.LoadStyle = "";
        gsdxml.SessionID = EMSessionBaseInfo.SessionID;
        gsdxml.UserID = EMSessionBaseInfo.CurrentUserID;
        // The search XML is built with the Application-level cache, the page GUID and code 104,
        // and the key string it returns is what ends up in HidPreCondition.
        string guidString = gsdxml.GetSearchXmlGuid(cache,"",EMSessionBaseInfo.Language ,GUID, 104,condition);

        return guidString;
    }

    private void FunctionEMGrid(DataSet ds)
    {
        // Rows are keyed on GNID, and the client-side instance is named EGridAuditConfig.
        EMGrid emGrid = GetContractEMGrid(ds, "GNID", "EGridAuditConfig");
        emGrid.ClientScript = this.ClientScript;
        emGrid.RegScrollJs();
        // A new Guid as the script key means each call registers its own script block rather than
        // replacing an earlier one.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
        divConfigUser.Controls.Add(emGrid.FatherDiv);
    }

    /// <summary>
    /// 方法名：GetContractEMGrid
    /// 方法功能：获取审核人配置结果集的Grid
    /// </summary>
    /// <param name="ds">DataSet</param>
    /// <returns>服务器构建的表格</returns>
    public EMGrid GetContractEMGrid(DataSet ds, string kryID, string id)
    {
        EMGrid grid = new EMGrid();
        grid.ID = id;
        grid.SourceData = ds;
        grid.Width = width;
        // 65 pixels of the window height are kept outside the grid content; for example, winH=500
        // gives a content height of 435.
        grid.ContentHeight = height - 65;
        grid.IsEditGrid = false;
        grid.ClientInstanceName = id;
        grid.KeyFieldName = kryID;
        grid.IsAppendDbClick = true;
        grid.ControlHeadStyleSet["功能编号"].CellAlign="center";
        grid.Create();
        return grid;
    }
}
