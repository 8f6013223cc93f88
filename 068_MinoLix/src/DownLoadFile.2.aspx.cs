/*
 * Streams a stored binary file to the browser as an attachment. The query string names the table,
 * the key field and its value, and the binary field, and WFDownLoadFileBLL returns the bytes that
 * are written to the response. The download is named with a new GUID plus the extension taken from
 * DocName.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


public partial class WF_DownLoadFile : EMSOABasePage
{
    public string strUrl = "";
    protected void Page_Load(object sender, EventArgs e)
    {

        string strFieldName = Request.QueryString["FieldName"];
        string strFieldVal = Request.QueryString["FieldVal"];
        string strImageField = Request.QueryString["ImageField"];

        string strTableName = Request.QueryString["TableName"];
        string strDocName = Request["DocName"];
        string strExt = "";
        try 
        {
            // Takes the text after the last backslash and keeps its last dot-separated piece, so
            // C:\docs\plan.v2.DOCX gives docx; a missing DocName leaves strExt empty.
            string[] arrDoc = strDocName.Substring(strDocName.LastIndexOf('\\') + 1).Split('.');
            strExt = arrDoc[arrDoc.Length - 1].ToLower();
        }
        catch { }
        Response.Clear();
        Response.ContentEncoding = System.Text.Encoding.Default;
        Response.Buffer = true;
        string strgid = System.Guid.NewGuid().ToString() + ".";
        // A document with the new-file marker has no stored content, so a text message is written
        // in place of the file bytes.
        if (strExt != "新建文件")
        {
            Response.AppendHeader("Content-Disposition", "attachment;FileName=" + strgid + strExt);

            try
            {
                WFDownLoadFileBLL wfDownFileOutSreamBll = new WFDownLoadFileBLL();
                Byte[] MyByte = wfDownFileOutSreamBll.DownFileOutSream(strFieldName, strFieldVal, strImageField, strTableName);
                Response.BinaryWrite(MyByte);
            }
            catch (Exception ex)
            {
                ex.Message.EMToString();
            }
        }
        else
        {
            Response.Write("没有要显示的数据");
        }
        // Flushing and then ending the response stops the page markup from being added after the
        // file bytes.
        Response.Flush();
        Response.Close();
        Response.End();
    }
}
