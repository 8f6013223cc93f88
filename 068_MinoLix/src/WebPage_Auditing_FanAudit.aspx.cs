/*
 * Shows a record's review history for reversing its approval, along with the buttons for that
 * action. On every request, postbacks included, it packs the GNID, sourceID and session GUID into
 * one XML parameter. It then fetches the history in FANAUDIT mode, binds it to a fixed-size grid
 * and renders the buttons from the same parameter. Only the caption and the reminder text are
 * limited to the first request.
 */
using System;
using System.Data;
using System.Security;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Javascript;
using MinoLix.Language;
using MinoLix.Util.Xml;
using MilaVan;
using System.IO;

public partial class WebPage_Auditing_FanAudit : EMSessionNotCheckUserPage, System.Web.SessionState.IRequiresSessionState
{
    #region *fields*
    private string gnid = "";
    public string sourceID = "";
    public string FanAudit = "业务反审核";
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        MinoLix.Auditing.EMAuditingServer auditing = new MinoLix.Auditing.EMAuditingServer();
        sourceID = this.XmlParam.GetParamValue("sourceID");
        gnid = this.XmlParam.GetParamValue("GNID");

        // SecurityElement.Escape turns characters such as & and < into entities, so a sourceID of
        // a&b is sent as a&amp;b and cannot break the XML.
        string param = string.Format("<root><gnID>{0}</gnID><SourceID>{1}</SourceID><GUID>{2}</GUID></root>", SecurityElement.Escape(gnid), SecurityElement.Escape(sourceID), SecurityElement.Escape(GUID));

        string xml = auditing.ObtainCooperationHistory(param, "FANAUDIT");

        DataSet ds = DSXmlConvertor.GetDSFromXml(xml);

        auditEMGrid(ds);

        // Uses the same parameter and mode as the history call, so the buttons and the grid
        // describe the same record.
        divButton.InnerHtml = auditing.GenerateButton(param, "FANAUDIT");

        if (!this.Page.IsPostBack)
        {
            Translate();
        }
    }

    private void Translate()
    {
        string temp = string.Empty;
        GetEMLanguageRef(173, ref FanAudit, ref FanAudit);

        string remindInfo1 = "提交业务反审核";
        GetEMLanguageRef(122224, ref remindInfo1, ref remindInfo1);
        EMLanguageRemindInfo info = new EMLanguageRemindInfo();
        info.Add(122224, remindInfo1);
        this.ClientScriptBlockRegister("remind_Info1", info.JsRemindInfo());
    }

    private void auditEMGrid(DataSet ds)
    {

        EMGrid grid = GetContractEMGrid(ds, "编号", "gridAudit");
        grid.ClientScript = this.ClientScript;
        grid.RegScrollJs();

        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), grid.GetEMGridJs(), true);
        this.div_function_.Controls.Add(grid.FatherDiv);
    }


    public EMGrid GetContractEMGrid(DataSet ds, string kryID, string id)
    {
        #region ***setup emGrid***
        EMGrid grid = new EMGrid();
        grid.ID = id;
        grid.SourceData = ds;
        // Fixed size of 495 by 300 instead of a size taken from the page dimensions, and the key
        // column is not hidden here.
        grid.Width = 495;
        grid.ContentHeight = 300;       
        grid.IsEditGrid = false;
        grid.ClientInstanceName = id;
        grid.KeyFieldName = kryID;
        grid.Create();
        return grid;
        #endregion




    }
}
