/*
 * Uploads a new company icon from a dialog page that sits inside a parent window. The constructor
 * sets default Chinese texts, and Page_Load runs the base session logic and then replaces them
 * with language-table entries. The save handler checks that a file was chosen and that it has an
 * allowed image extension. It then copies the uploaded bytes into a Binary buffer and passes it to
 * the server's SaveIcon call. Results go back to the browser through the shared JavaScript
 * adapter, whose Initiator is set to the current Response before each use.
 */
using System;
using System.IO;
using MinoLix.Common;
using RemObjects.SDK.Types;
using MinoLix.BaseBusiness;
using System.Web.UI.WebControls;

public partial class AlviNo_OtherModule_CompanyInformation_CompanyInformationDetail : EMSessionPage
{
    /// <summary>
    /// 保存
    /// </summary>
    public string saveText;
    public string saveTitle;
    /// <summary>
    /// 关闭
    /// </summary>
    public string closeText;
    public string closeTitle;
    public string titleText; //选择图片
    public string prompt1;  //请选择一个图标
    public string prompt2;   //保存失败
    public string prompt3;
    public string prompt4;  //保存成功

    //调用Ajax的对象（必须要引入Ajax.js文件）
    MinoLix.Javascript.JavaScriptAdapter js;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        InitializationLanguage();
       
        
    }
    /// <summary>
    /// 修改语言的方法
    /// </summary>
    protected void InitializationLanguage()
    {
        // The same field is passed as both text and title here, so it keeps whichever value the
        // helper writes last.
        GetEMLanguageRef(716, ref titleText, ref titleText);
        GetEMLanguageRef(101, ref saveText, ref saveTitle);
        this.btnSave.Attributes["title"] = saveTitle;
        GetEMLanguageRef(124, ref closeText, ref closeTitle);
        GetEMLanguageRef(128501, ref prompt1, ref prompt1);
        GetEMLanguageRef(616, ref prompt2, ref prompt2);
        GetEMLanguageRef(128502, ref prompt3, ref prompt3);
        GetEMLanguageRef(983, ref prompt4, ref prompt4);
    }

    /// <summary>
    /// These are fallback texts that InitializationLanguage may overwrite during Page_Load.
    /// </summary>
    public AlviNo_OtherModule_CompanyInformation_CompanyInformationDetail()
    {
        saveText = "保存";
        saveTitle = "保存";
        closeText = "关闭";
        closeTitle = "关闭";
        titleText = "选择图片";
        prompt1 = "请选择一个图标";
        prompt2 = "保存失败";
        prompt3 = "只能上传 BMP、GIF、JPG、PNG、ICO、TIF格式！";
        prompt4 = "保存成功";
        js = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
       
    }
   

    /// <summary>
    /// 将图标保存到数据库中
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button3_ServerClick(object sender, EventArgs e)
    {
        js.Initiator = this.Response;
        if (string.IsNullOrEmpty(lulu.FileName))
        {
            js.Alert(prompt1);
            return;
        }
        // The extension is taken from the last dot, so "logo.v2.PNG" gives ".PNG". A name without
        // a dot gives an empty string, which then fails the check below.
        int dotIndex = lulu.FileName.LastIndexOf('.');
        string ext = dotIndex >= 0 ? lulu.FileName.Substring(dotIndex) : "";
        // Upper-casing makes the match case-insensitive, so ".png" passes, while ".JPEG" and
        // ".TIFF" are rejected.
        if (!(ext.ToUpper() == ".BMP"
            || ext.ToUpper() == ".GIF"
            || ext.ToUpper() == ".JPG"
            || ext.ToUpper() == ".ICO"
            || ext.ToUpper() == ".PNG"
            || ext.ToUpper() == ".TIF"))
        {
            js.Alert(prompt3);
            return;
        }
        AccessROServer asserver = new AccessROServer();
        Binary binarydata = new Binary();
        Stream strm;
        strm = lulu.PostedFile.InputStream;
        // The buffer is sized from the stream length and filled in one Read call, then copied byte
        // by byte into the Binary object that SaveIcon takes.
        byte[] bitarry = new byte[strm.Length];
        strm.Read(bitarry, 0, (int)strm.Length);
        strm.Close();

        for (int num = 0; num < bitarry.Length; num++)
        {
            binarydata.WriteByte(bitarry[num]);
        }
        string javaScriptText = "";
        try
        {
            string sErrMsg;
            if (asserver.GetCompanyInfo().SaveIcon(binarydata, out sErrMsg))
            {
                // On success the parent window's BodyLoad and HideYM functions are called.
                javaScriptText = "window.parent.BodyLoad();window.parent.HideYM();";
            }
            else
            {
                javaScriptText = "window.alert('" + prompt2 + "');";
            }
            //修改支持Ajax的实现方式
            js.Excute(javaScriptText);
        }
        catch (Exception ex)
        {
            Response.Write("<script>" +
                "window.alert('" + ex.Message + "');" +
                "</script>");
        }
    }
}
