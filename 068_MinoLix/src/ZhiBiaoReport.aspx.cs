/*
 * Shows one of two PlanCompleteReport data sets in a DevExpress grid, scrolled to fit the page
 * height, and can export that grid to an XLS file. The Mode parameter chooses the report: 1 gives
 * the plan completion data set, and any other value, including a missing one, gives the general
 * contrast set. The export button writes the grid through the exporter.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using MinoLix.Javascript;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using MelsaNia;

public partial class ZhiBiaoReport : EMSessionPage
{
    protected DevExpress.Web.ASPxGridView ASPxGridView1;
    protected DevExpress.Web.ASPxGridViewExporter gridExport;
    protected System.Web.UI.WebControls.Button btnXlsExport;
    protected System.Web.UI.HtmlControls.HtmlTable titleBar;
    protected System.Web.UI.HtmlControls.HtmlGenericControl masterRecordWrapper;
    protected System.Web.UI.HtmlControls.HtmlTable mainTable;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    public string TitleTxt;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        PlanCompleteReport pcReport = null;
        int mode;
        // TryParse leaves mode at 0 when the parameter is missing or not a number, and 0 selects
        // the contrast report.
        int.TryParse(XmlParam.GetParamValue("Mode"), out mode);
        // height has no fallback: a missing or non-numeric value makes int.Parse throw.
        int height = int.Parse(XmlParam.GetParamValue("height"));
        if (mode == 1)
        {
            pcReport = new PlanCompleteReport(false);
            ASPxGridView1.DataSource = pcReport.GetReportDataSet();
            ASPxGridView1.DataBind();
            TitleTxt = "计划完成报表";
        }
        else
        {
            pcReport = new PlanCompleteReport(true);
            // GetReportDataSet is called before GeneralContrastDS is read; its return value is not
            // bound in this branch.
            pcReport.GetReportDataSet();
            ASPxGridView1.DataSource = pcReport.GeneralContrastDS;
            ASPxGridView1.DataBind();
            TitleTxt = "综合指标同期对照";
        }
        // The grid's scroll area is 170 pixels shorter than the passed height, for example 700
        // gives 530.
        ASPxGridView1.Settings.VerticalScrollableHeight = height - 170;

    }

    protected void btnXlsExport_Click(object sender, EventArgs e)
    {
        gridExport.WriteXlsToResponse();
    }
}
