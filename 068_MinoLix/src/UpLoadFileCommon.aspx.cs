/*
 * Handles one file upload and reports the result to the window two frame levels up. The save click
 * checks that a file was chosen, that the file is an allowed image type in the Img and esp modes,
 * and that its size is within range. esp uploads are written to TempFiles under a new Guid name.
 * Every other upload is stored through UpLoadFileBiz; when FieldVal is given, the bookmark
 * template for the GNID function and that key is cleared first. On success a script calls
 * AfaterUpLoad and HideYM on window.parent.parent with the stored key, extension, client name,
 * path and mode.
 */
using System;
using MinoLix.Biz.EMBookMarkTemplate;
using System.IO;
using System.Web;
using System.Web.UI.HtmlControls;

public partial class WebPage_UpLoadFile_UpLoadFileCommon : EMSessionPage
{
    protected HtmlHead Head1;
    private string strMode = "";
    public string SaveTitle = "保存", SaveCaption = "保存";
    public string CloseTitle = "关闭", CloseCaption = "关闭";
    public string txtUploadTitle = "请选择或输入要上传的文件的位置";
    public string UpLoadType = "";

    private MinoLix.EMData.SysModuleList SysModuleOp;
    private EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();

    protected HtmlInputFile File1;
    protected HtmlInputHidden txtURL;
    protected HtmlButton Button1;
    protected HtmlButton cmdSaveClick;
    protected HtmlButton cmdClosePage;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!this.Page.IsPostBack)
        {
            LoadLanguage();
        }

        // Read on every request, because the click handler runs after Page_Load and needs strMode.
        strMode = Request.QueryString["OpenMode"];
        UpLoadType = Request.QueryString["UpLoadType"];
    }

    private void LoadLanguage()
    {
        GetEMLanguageRef(1605, ref txtUploadTitle, ref  txtUploadTitle);
        GetEMLanguageRef(100, ref SaveCaption, ref  SaveTitle);
        GetEMLanguageRef(124, ref CloseCaption, ref  CloseTitle);
    }

    protected void cmdSaveClick_ServerClick(object sender, EventArgs e)
    {
        MinoLix.Javascript.JavaScriptAdapter jsAdp = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
        jsAdp.Initiator = Response;
        MinoLix.UpLoadFile.UpLoadFileSer upLoadSer = new MinoLix.UpLoadFile.UpLoadFileSer();
        HttpPostedFile file = File1.PostedFile;
        if (File1.Value == "")
        {
            string msg = "请选择要上传的文件！";
            GetEMLanguageRef(103001, ref msg, ref msg);
            jsAdp.Alert(msg);
            return;
        }
        txtURL.Value = File1.Value;
        // Text after the last dot; e.g. "C:\pics\logo.png" gives "png", and a name without a dot
        // is used whole.
        string fileExtension = file.FileName.Substring(file.FileName.LastIndexOf('.') + 1);
        if (strMode == "Img" || strMode == "esp")
        {
            if (fileExtension.ToUpper() != "BMP" &&
                fileExtension.ToUpper() != "GIF" &&
                fileExtension.ToUpper() != "JPG" &&
                fileExtension.ToUpper() != "PNG" &&
                fileExtension.ToUpper() != "ICO" &&
                fileExtension.ToUpper() != "TIF")
            {
                string msg = "只能上传 BMP、GIF、JPG、PNG、ICO、TIF格式！";
                GetEMLanguageRef(103002, ref msg, ref msg);
                jsAdp.Alert(msg);
                return;
            }
        }
        int fileLen = file.ContentLength;
        // 30 × 1024 × 1024 = 31,457,280 bytes; exactly that size still passes the strictly-greater
        // test.
        int nFileMaxLen = (1024 * 1024) * 30;
        if (fileLen > nFileMaxLen)
        {
            string msg = "文件不能大于 30M!";
            GetEMLanguageRef(103003, ref msg, ref msg);
            jsAdp.Alert(msg);
            return;
        }
        // For "C:\docs\report.docx" clentname is "report.docx" and extname ".docx".
        string clentname = file.FileName.Substring(file.FileName.LastIndexOf('\\') + 1);
        string extname = "." + file.FileName.Substring(file.FileName.LastIndexOf('.') + 1);
        Guid myKey = Guid.NewGuid();
        string guid = myKey.ToString();
        Stream stream = file.InputStream;
        try
        {
            // Zero-length files pass the size check, so they are rejected here.
            if (file.ContentLength == 0)
            {
                jsAdp.Alert("不能上传空文件!");
                return;
            }
            if (strMode == "esp")
            {
                string tempFileFolder = Server.MapPath("~/TempFiles").ToString();
                byte[] data = new byte[file.ContentLength];
                int readLen = 0;
                // Loops because Stream.Read may return fewer bytes than requested; it stops early
                // when no more data comes.
                while (readLen < data.Length)
                {
                    int n = stream.Read(data, readLen, data.Length - readLen);
                    if (n <= 0) break;
                    readLen += n;
                }
                System.IO.File.WriteAllBytes(tempFileFolder + '\\' + guid + extname, data);
            }
            else
            {
                
                // Convert.ToInt32 returns 0 for a missing GNID and throws on non-numeric text,
                // which ends up in the catch below.
                int funId = Convert.ToInt32(Request["GNID"]);
                string keyVal = Request["FieldVal"] == null ? "" : Request["FieldVal"].ToString();
                string errorMsg = "";
                // Without a FieldVal no template is cleared, and the file is only stored.
                if (keyVal!="")
                {
                    BMTemplateBLL bookLL = new BMTemplateBLL();
                    //更新书签范本的版本和清空关键字的值
                    bookLL.ClearTemplate(funId, keyVal, out errorMsg);
                }
                MinoLix.UpLoadFile.BL.UpLoadFileBiz bll = new MinoLix.UpLoadFile.BL.UpLoadFileBiz();
                // The generated guid is replaced by the key this call returns, and that key is
                // what the script reports.
                bll.SaveBinaryStreamToDB(stream, file.ContentLength, out  guid);
            }
            txtURL.Value = txtURL.Value.Replace("\\", "$");
            // Goes two frames up, unlike an opener-based callback; the values are encoded for a
            // JavaScript string literal.
            Response.Write("<script>window.parent.parent.AfaterUpLoad('" + guid.ToString() + "','" + HttpUtility.JavaScriptStringEncode(extname) + "','" + HttpUtility.JavaScriptStringEncode(clentname) + "','" + HttpUtility.JavaScriptStringEncode(txtURL.Value) + "','" + HttpUtility.JavaScriptStringEncode(strMode) + "');window.parent.parent.HideYM();</script>");
        }
        catch (Exception ex)
        {
            // The exception message is appended to the localized failure text.
            string msg = "上传失败";
            GetEMLanguageRef(103004, ref msg, ref msg);
            jsAdp.Alert(msg + "," + ex.Message);
        }
    }
}
