/*
 * Streams an Excel report for the ProjectId and TemplateName parameters. It calls the flex report
 * service's ProjectInvestBudgetReport and, on success, writes the returned binary to the response
 * as the attachment Test.xls. On failure it writes the service's error text instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RemObjects.SDK.Types;
using System.IO;

public partial class WebPage_Remind_OutputReport : EMSessionPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    #region
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string ProjectId = this.XmlParam.GetParamValue("ProjectId");
        string TemplateName = this.XmlParam.GetParamValue("TemplateName");
        string strError = "";
        Binary bdata = new Binary();
        AccessROServer srv = new AccessROServer();
        if (srv.GetFlexReportService().ProjectInvestBudgetReport(ProjectId, TemplateName, out bdata, out strError))
        {
            using (MemoryStream stream = new MemoryStream())
            {
                bdata.SaveToStream(stream);
                stream.Position = 0;
                // Clears any buffered page output so the response body holds only the file bytes.
                Response.Clear();
                Response.AddHeader("Content-Disposition", "attachment;filename=Test.xls");
                // The Content-Length is taken from the full stream, which is the same byte count
                // that ToArray writes.
                Response.AddHeader("Content-Length", stream.Length.ToString());
                Response.ContentType = "application/excel";
                Response.BinaryWrite(stream.ToArray());
                // Response.End stops the request here, so nothing of the page follows the file.
                Response.End();
            }
        }
        else
        {
            Response.Write(strError);
        }
    }
}
