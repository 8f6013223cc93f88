/*
 * Accepts an Excel upload for one bookmark and passes its data to the page's script. Page_Load
 * reads BMName on every request, so it is set before the save click is handled on the postback.
 * The click handler checks the file and saves it under a GUID name in ExcelTemp. It converts the
 * file to an XML string with ExcelConverter, deletes it, and registers a script that hands the
 * name and XML to window.onUploadComplete.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Runtime.InteropServices;

public partial class WebPage_FormatBookmark_ImportBookMarkExcel : EMSessionPage
{
    #region 变量

    private string BMName = "";  
    public string SaveTitle = "保存";
    public string SaveCaption = "保存";
    public string CloseTitle = "关闭";
    public string CloseCaption = "关闭";
    public string txtUploadTitle = "请选择或输入要上传的文件的位置";
    public string UpLoadType = "";
    private MinoLix.EMData.SysModuleList SysModuleOp;
    EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();

 
    
   
    #endregion

    #region 函数

    /// <summary>
    /// Page_Load函数，获取URL参数，刷新信息列表。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Captions are looked up only on the first load. On postbacks the public caption fields
        // keep their declared defaults.
        if (!this.Page.IsPostBack)
        {
            LoadLanguage();

        }

        // The query string must carry BMName, because Trim on a missing value throws.
        BMName = Request.QueryString["BMName"].Trim();  
    }

    private void LoadLanguage()
    {
        GetEMLanguageRef(1605, ref txtUploadTitle, ref txtUploadTitle);
        GetEMLanguageRef(100, ref SaveCaption, ref SaveTitle);
        GetEMLanguageRef(124, ref CloseCaption, ref CloseTitle);
    }

    protected void cmdSaveClick_ServerClick(object sender, EventArgs e)
    {
        MinoLix.Javascript.JavaScriptAdapter javaScriptAdapter = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
        javaScriptAdapter.Initiator = Response;
        HttpPostedFile uploadPic = this.File1.PostedFile;
        // 1048576 is 1024 × 1024 bytes. A file of exactly that size passes, and one byte more is
        // rejected.
        int minSize = 1048576;
        if (string.IsNullOrEmpty(this.File1.Value))
        {
            javaScriptAdapter.Alert("请选择要上传的文件!");
            return;
        }
        if (uploadPic == null || uploadPic.ContentLength == 0)
        {
            javaScriptAdapter.Alert("请选择要上传的文件");
             return;
        }
        if (uploadPic.ContentLength > minSize)
        {
            javaScriptAdapter.Alert("文件大于1M！");
            return;
        }
        string filepath = Path.GetExtension(this.File1.Value);
        if (!string.IsNullOrEmpty(filepath))
        {
            // Lower-casing lets .XLS or .Xlsx through as well.
            if (filepath.ToLower() == ".xlsx" || filepath.ToLower() == ".xls")
            {        
                string sf = Server.MapPath("~\\WebPage\\FormatBookmark\\ExcelTemp");       
                //目录是否存在         
                if (!Directory.Exists(sf))
                {
                    Directory.CreateDirectory(sf);
                }
                // A GUID file name keeps uploads that arrive at the same time from overwriting
                // each other.
                string fileName = Guid.NewGuid().ToString();
                string path = sf + @"\" + fileName + filepath;
                uploadPic.SaveAs(path);
                ExcelConverter c = new ExcelConverter(path);
                string xmlStr = c.GetXmlStrFromDS();
                File.Delete(path);
                // JavaScriptStringEncode escapes quotes and line breaks, so the name and the XML
                // stay inside their string literals. The && check skips the call when the page
                // defines no onUploadComplete.
                ClientScript.RegisterClientScriptBlock(typeof(string), "ret", "window.onUploadComplete&&window.onUploadComplete('" + HttpUtility.JavaScriptStringEncode(BMName) + "','" + HttpUtility.JavaScriptStringEncode(xmlStr) + "');", true);
            }
            else
            {
                javaScriptAdapter.Alert("只能上传后缀名为xls、xlsx类型的文件！");
                return;
            }
        }
        else
        {
            javaScriptAdapter.Alert("请选择要上传的文件！");
            return;
        }
    }
    #endregion


}
