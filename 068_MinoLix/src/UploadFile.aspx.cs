/*
 * Handles a single file upload for a page hosted inside a parent window. Page_Load keeps the
 * OpenMode query value across postbacks. The save click checks the chosen file, stores its stream
 * in the database through WFUpLoadFileBiz, and calls the parent's AfterUpLoad script with the
 * stored id, extension, name, path and mode. In Img mode only image extensions are accepted, and
 * files over 30 MB are refused in every mode.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.UpLoadFile.BL;
using System.IO;
using MinoLix.Javascript;

public partial class WF_UploadFile : EMSOABasePage
{
    #region 首次添加
    private string strMode = "";
    public string SaveTitle = "保存", SaveCaption = "保存";
    public string CloseTitle = "关闭", CloseCaption = "关闭";
    public string txtUploadTitle = "请选择或输入要上传的文件的位置";
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        if (this.Page.IsPostBack == false)
        {
            strMode = Request.QueryString["OpenMode"];
            // The query string is read only on the first request, so OpenMode is kept in ViewState
            // and strMode is restored from it on each postback.
            ViewState["OpenMode"] = strMode;
        }
        else
        {
            strMode = ViewState["OpenMode"] as string;
        }
    }

    protected void cmdSaveClick_ServerClick(object sender, EventArgs e)
    {
        JavaScriptAdapter jsa = JavaScriptAdapter.UniqueInstance;
        jsa.Initiator = Response;

        HttpPostedFile postedFile = File1.PostedFile;

        if (File1.Value == "")
        {
            string strMessage = "请选择要上传的文件！";
            jsa.Alert(strMessage);
            return;
        }
        txtURL.Value = File1.Value;

        // Takes the text after the last dot; a name with no dot yields the whole name, which then
        // fails the Img check.
        string strExtName = postedFile.FileName.Substring(postedFile.FileName.LastIndexOf('.') + 1); ;

        // ToUpper makes the check case-insensitive, so photo.jpg and PHOTO.JPG both pass, while a
        // .jpeg file is refused.
        if (strMode == "Img" && strExtName.ToUpper() != "BMP" && strExtName.ToUpper() != "GIF" && strExtName.ToUpper() != "JPG" &&
            strExtName.ToUpper() != "PNG" && strExtName.ToUpper() != "ICO" && strExtName.ToUpper() != "TIF")
        {
            string strMessage = "只能上传 BMP、GIF、JPG、PNG、ICO、TIF格式！";
            jsa.Alert(strMessage);
            return;
        }
        int intFileSize = postedFile.ContentLength;
        // 0x1E00000 is 31,457,280 bytes, which is 30 × 1024 × 1024.
        int fileSizeLimit = 0X1E00000;  //指定为30MB
        if (intFileSize > fileSizeLimit)
        {
            string strMessage = "文件不能大于 30M!";
            jsa.Alert(strMessage);
            return;
        }

        string strFileName = postedFile.FileName.Substring(postedFile.FileName.LastIndexOf('\\') + 1);

        string fileExt = "." + postedFile.FileName.Substring(postedFile.FileName.LastIndexOf('.') + 1);
        Guid myGuid = new Guid();
        myGuid = System.Guid.NewGuid();
        string strGuid = myGuid.ToString();

        Stream inputFileStream = postedFile.InputStream;
        try
        {
            // strGuid is overwritten by the out value of the save, so the id sent to the parent is
            // the one returned by the save rather than the GUID made above.
            new WFUpLoadFileBiz().SaveBinaryStreamToDB(inputFileStream, postedFile.ContentLength, out strGuid);
            // Backslashes in the path become $ before the path is handed to the parent script.
            txtURL.Value = txtURL.Value.Replace("\\", "$");
            Response.Write("<script>window.parent.AfterUpLoad('" + strGuid.ToString() + "','" + HttpUtility.JavaScriptStringEncode(fileExt) + "','" + HttpUtility.JavaScriptStringEncode(strFileName) + "','" + HttpUtility.JavaScriptStringEncode(txtURL.Value) + "','" + strMode + "');window.parent.HideYM();</script>");
        }
        catch (Exception ex)
        {
            string strErrorMess = "上传失败";
            // A failed save is reported as an alert with the exception message appended.
            jsa.Alert(strErrorMess + "," + ex.Message);
        }
    }
}
