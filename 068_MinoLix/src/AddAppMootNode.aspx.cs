/*
 * Reads workflow identifiers from the request parameters and copies them into hidden fields for
 * the client. It then fetches the workflow's post data through the workflow assistant and uses the
 * same DataSet for two grids, one for "审批" and one for "会签". For each grid, FunctionEMGrid has
 * GetContractEMGrid configure and create it, then registers its script and places it in the given
 * div.
 */
using System;
using System.Data;
using MilaVan;
using System.Text;

using System.Web;

public partial class WorkFlow_WorkFlow_AddAppMootNode : EMSOABasePage
{
    public string Choose = "选择";
    public string PostID = "岗位编号";
    public string PostName = "岗位名称";

    private string wfid = string.Empty;
    private WorkFlowClientAdapter WFAdapter = new WorkFlowClientAdapter();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        wfid = XmlParam.GetParamValue("wfid");
        string gnid = XmlParam.GetParamValue("gnid");
        string sourceid = XmlParam.GetParamValue("sourceid");
        string userID = XmlParam.GetParamValue("userID");
        string prinpleID = XmlParam.GetParamValue("prinpleID");

        HidUserID.Value = userID;
        HidWfid.Value = wfid;
        HidGnid.Value = gnid;
        HidSourceID.Value = sourceid;
        HidPrinpleID.Value = prinpleID;
        string xml = "";
        string xml_WFPostion = "";

        StringBuilder sb = new StringBuilder();

        MinoLix.Rem.WorkFlow.IWorkFlowRemAssistant WFAsist = WFAdapter.GetWorkFlowAssistantRefer();

        WFAsist.GetWFPostionUser(wfid, out xml_WFPostion, out xml);
        DataSet dsWFpostion = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xml_WFPostion);

        // Both grids share dsWFpostion and differ only in ID, target div and the appType that
        // decides multi-row selection.
        FunctionEMGrid(dsWFpostion, "EMGridApp", "审批",div_scrollApp);
        FunctionEMGrid(dsWFpostion, "EMGridMoot", "会签", div_scrollMoot);
    }

    private void FunctionEMGrid(DataSet ds, string emGridID,string appType,System.Web.UI.HtmlControls.HtmlGenericControl DivID)
    {
        EMGrid emGridIns = GetContractEMGrid(ds, "岗位编号", emGridID,appType);
        emGridIns.ClientScript = this.ClientScript;
        emGridIns.RegScrollJs();

        // A fresh Guid key is used because ASP.NET registers only the first script block for a
        // given type and key, so a fixed key would drop the second grid's script.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(),
        emGridIns.GetEMGridJs(), true);
        DivID.Controls.Add(emGridIns.FatherDiv);
    }

    public EMGrid GetContractEMGrid(DataSet ds, string kryID, string id,string appType)
    {
        EMGrid emvgtConstruct = new EMGrid();
        emvgtConstruct.ID = id;
        emvgtConstruct.SourceData = ds;
        emvgtConstruct.Width = 495;
        // Only the "会签" grid allows several rows to be selected; the "审批" grid keeps the EMGrid
        // default.
        if (appType == "会签")
        {
            emvgtConstruct.EMGridSupportMultiRow = true;
        }
        emvgtConstruct.ContentHeight = 267;
        emvgtConstruct.IsEditGrid = false;
        emvgtConstruct.ClientInstanceName = id;
        emvgtConstruct.KeyFieldName = kryID;
        // Create runs last so the grid is built from all the settings above.
        emvgtConstruct.Create();
        return emvgtConstruct;
    }

}
