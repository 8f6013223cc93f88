/*
 * Turns the "gnid" and URL-decoded "sourceID" query values into a PDF of the workflow application
 * history. The PDF is sent as a download named with a fresh GUID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;

public partial class WorkFlow_WorkFlow_SaveAnnexPage : System.Web.UI.Page
{
    private WorkFlowClientAdapter wfAdapter = new WorkFlowClientAdapter();
    private string errMsg;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing "gnid" becomes 0, because Convert.ToInt32 turns a null string into 0; a
        // non-numeric value throws.
        int gnid = Convert.ToInt32(Request.QueryString["gnid"]);
        string sourceID = HttpUtility.UrlDecode(Request.QueryString["sourceID"]);

        byte[] appHistory;
        // When this returns false, nothing is written here and errMsg is not shown.
        if (wfAdapter.CreateWFAppHistoryPdf(gnid, sourceID, out appHistory, out errMsg))
        {
            //开始输出
            Response.ContentType = "*";
            // Clearing the body and headers first keeps any earlier output out of the PDF bytes.
            // Content-Length comes from the array length.
            Response.Clear();
            Response.ClearHeaders();
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Length", appHistory.Length.ToString());
            Response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlDecode(Guid.NewGuid().ToString() + ".pdf", System.Text.Encoding.UTF8));
            Response.BinaryWrite(appHistory);
            Response.Flush();
            // Ends the response after the flush, so no later page processing adds to the file.
            Response.End();
        }
    }
}
