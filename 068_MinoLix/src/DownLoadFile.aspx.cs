/*
 * Sends a stored file to the browser as a download. The query parameters arrive Base64 encoded.
 * The document name gives the download's name and extension, and the file bytes are fetched by the
 * decoded FieldVal. The response is then flushed, closed and ended.
 */
using MinoLix.Util.Str;
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.EMGeneral;

public partial class DownLoadFile : EMSessionPage
{
    public string strUrl = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        GuidancePostilBll PostilDBHelp = new GuidancePostilBll();

        // Query string decoding turns '+' into a space, so spaces are turned back into '+' to
        // restore the Base64 text. A missing parameter makes Replace throw before any response is
        // written.
        string strFieldName = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["FieldName"].Replace(" ", "+"));
        string strTableName = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["TableName"].Replace(" ", "+"));
        string strFieldVal = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["FieldVal"].Replace(" ", "+"));
        string strImageField = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["ImageField"].Replace(" ", "+"));
        string sDocName = MinoLix.Util.Str.Encryptor.Base64deCode(Request["DocName"].Replace(" ", "+"));

        string TempFileNameExt = "";
        string TempFileName = "";
        try
        {
            // Takes the text after the last backslash and splits it on dots. For
            // 'C:\a\Report.v2.PDF' the name is 'report' and the extension 'pdf', and the middle
            // part is dropped. Any failure here leaves both values empty.
            string[] fileName = sDocName.Substring(sDocName.LastIndexOf('\\') + 1).Split('.');
            TempFileNameExt = fileName[fileName.Length - 1].ToLower();
            TempFileName = fileName[0].ToLower();
        }
        catch
        { }

        Response.Clear();
        Response.ContentEncoding = System.Text.Encoding.Default;
        Response.Buffer = true;

        if (TempFileNameExt == "新建文件")
        {
            Response.Write("没有要显示的数据");
        }
        else
        {
            // Only the base name is URL-encoded for the header; the extension is appended as it
            // is.
            Response.AppendHeader("Content-Disposition", "attachment;FileName=" + System.Web.HttpUtility.UrlEncode(TempFileName) + "." + TempFileNameExt);
            try
            {
                // If fetching or writing fails, the exception is swallowed and the response ends
                // with whatever was already written.
                byte[] Buffer = PostilDBHelp.SelFile(strFieldVal);
                Response.BinaryWrite(Buffer);
            }
            catch (Exception ex)
            {
                string sMsg = ex.Message;
            }
        }
        Response.Flush();
        Response.Close();
        Response.End();
    }

}
