/*
 * Streams a generated Word document for a draft contract. The category service builds the file
 * from DraftContractId, GNID and OpenType. The bytes are sent as a download, or the service's
 * error text is written when building fails.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.FormatDraft;
using RemObjects.SDK.Types;
using System.IO;
public partial class WebPage_FormatHTDraft_DownDraftDoc : EMFormatDraft
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string draftConId = Request.QueryString["DraftContractId"];
        string openType = Request.QueryString["OpenType"];
        string erroMsg = "";
        int GNID = int.Parse(Request.QueryString["GNID"]);

        AccessROServer accessData = new AccessROServer();
        IContractCategoryService contract = accessData.GetCategoryServer();
        Binary fileBin = new Binary();
        if (contract.createDraftDocument(draftConId, GNID, openType, out fileBin, out erroMsg))
        {
            byte[] file = fileBin.ToArray();
            Response.ContentType = "*";
            // Clearing the buffer and headers first keeps earlier page output out of the file.
            // Response.End after the flush ends the request, so nothing is appended.
            Response.Clear();
            Response.ClearHeaders();
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Length", file.Length.ToString());
            // Each download gets a fresh GUID file name with a .doc extension.
            Response.AddHeader("Content-Disposition", "attachment;filename=" + System.Web.HttpUtility.UrlDecode(Guid.NewGuid().ToString() + ".doc", Encoding.UTF8));
            Response.BinaryWrite(file);
            Response.Flush();
            Response.End();
        }
        else
        {
            Response.Write(erroMsg);
        }
    }
}
