/*
 * Streams a stored file back to the browser as an attachment. All lookup values arrive
 * Base64-encoded in the request. The download name and extension are cut from the DocName path.
 * DownLoadFileBLL returns the bytes, which are written to the response before it is flushed and
 * ended.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;

public partial class EMSoft_OtherModule_ImportDocument_ImportDocumentTemp : EMSessionPage
{
    protected HtmlForm form1;
    public string strUrl = "";
    protected void Page_Load(object sender, EventArgs e)
    {

        // '+' is a valid Base64 character but is read as a space in a query string, so spaces are
        // turned back into '+' before decoding.
        string fName = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["FieldName"].Replace(" ", "+"));
        string tablename = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["TableName"].Replace(" ", "+"));
        string fieldVal = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["FieldVal"].Replace(" ", "+"));
        string imggiledName = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["ImageField"].Replace(" ", "+"));

        string scrfileUrl = MinoLix.Util.Str.Encryptor.Base64deCode(Request["DocName"].Replace(" ", "+"));
        string exName = "";
        string docName = "";
        try
        {
            // Only the last path segment is split on dots; for "D:\files\Plan.v2.docx" exName is
            // "docx" and docName "plan", and the middle part is dropped. A parse error leaves both
            // empty.
            string[] sArray = scrfileUrl.Substring(scrfileUrl.LastIndexOf('\\') + 1).Split('.');
            exName = sArray[sArray.Length - 1].ToLower();
            docName = sArray[0].ToLower();
        }
        catch
        {
        }

        Response.Clear();
        Response.ContentEncoding = System.Text.Encoding.Default;
        Response.Buffer = true;


        // An extension equal to this text gets a plain message instead of a download.
        if (exName != "新建文件")
        {

            Response.AppendHeader("Content-Disposition", "attachment;FileName="
                + HttpUtility.UrlEncode(docName) + "." + exName);

            try
            {

                string savepath = "";

                DownLoadFileBLL downLoadBll = new DownLoadFileBLL();
                // tablename must parse as an integer. That failure, and any failure inside the
                // download, is caught without a message, so the response then carries only the
                // header.
                byte[] OutstreamArr = downLoadBll.DownFileOutSream(savepath, fName, fieldVal, imggiledName, int.Parse(tablename), "", Application);
                Response.BinaryWrite(OutstreamArr);
            }
            catch
            {
            }
        }
        else
        {
            Response.Write("没有要显示的数据");
        }

        Response.Flush();
        Response.Close();
        Response.End();
    }
}
