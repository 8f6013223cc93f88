/*
 * Streams a generated draft contract PDF to the browser as a download. The draft ID, open type and
 * GNID from the query string go to the category service's CreateDraftPDF. On success its bytes are
 * sent as an attachment; otherwise the service's error text is written as the page body.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RemObjects.SDK.Types;
using System.IO;
using MinoLix.FormatDraft;

public partial class WebPage_FormatHTDraft_DownDraftPDF : EMFormatDraft
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string sID = Request.QueryString["DraftContractId"];
        string sOpenType = Request.QueryString["OpenType"];
        string strErr = "";
        // int.Parse throws when GNID is missing or not numeric.
        int nGNID = int.Parse(Request.QueryString["GNID"]);
        AccessROServer aROS = new AccessROServer();
        IContractCategoryService link = aROS.GetCategoryServer();
        Binary oBinary = new Binary();
        if (link.CreateDraftPDF(sID, nGNID, sOpenType, out oBinary, out strErr))
        {
            MemoryStream msstream = oBinary;
            byte[] bin = msstream.ToArray();
            Response.ContentType = "*"; //HTTP标头
            // Clearing the buffered output and headers first keeps page content out of the binary
            // response.
            Response.Clear();
            Response.ClearHeaders();
            Response.ContentType = "application/octet-stream"; // 文件作为二进制数据流下载
            Response.AddHeader("Content-Length", bin.Length.ToString()); // 知道大小让浏览器显示进度
            // Each download gets a fresh GUID file name. UrlDecode leaves it unchanged, because a
            // GUID string holds only hex digits and hyphens.
            Response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlDecode(Guid.NewGuid().ToString() + ".pdf", System.Text.Encoding.UTF8));
            Response.BinaryWrite(bin);
            Response.Flush();
            // End stops the page so that no markup follows the PDF bytes.
            Response.End();
        }
        else
        {
            Response.Write(strErr);
        }

    }
}
