/*
 * Compares the current Word attachment with a file the user uploads. Page_Load reads the
 * attachment parameters from XmlParam and, when the document name has a doc or docx extension,
 * keeps the table name, key, field and document name in page controls. On click, FileUploadCheck
 * validates the upload and the temp directory is cleared. The file is then saved there under a
 * GUID name, and the browser is redirected to the comparison page with ComType 3, those control
 * values and the saved name as LSFileId.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.WordCompare;

public partial class WebPage_DocComPares_WordVersionCompareLocal : EMSessionPage
{
    /// <summary>
    /// 打开附件路径:http://localhost:1041/WebPage/FastReport/DebaseOpen/CheckExcelConMethods.ashx
    /// </summary>
    public string URL = "";

    /// <summary>
    /// 操作类型:OfficeFileOpen
    /// </summary>
    public string strOpenType = "";

    /// <summary>
    /// 附件路径
    /// </summary>
    public string strDocName = "";

    /// <summary>
    /// 关键值
    /// </summary>
    public string strFieldVal = "";

    /// <summary>
    /// 对应的表名
    /// </summary>
    public string strTableName = "";

    /// <summary>
    /// 该列名是一种标识名
    /// </summary>
    public string strImageField = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string filGuid = GUID;
        //原本列名
        string strColName = XmlParam.GetParamValue("FieldName");
        //对应的表名
        strTableName = XmlParam.GetParamValue("TableName");
        //关键值
        strFieldVal = XmlParam.GetParamValue("FieldVal");
        //该列名是一种标识名
        strImageField = XmlParam.GetParamValue("ImageField");
        //操作类型
        strOpenType = XmlParam.GetParamValue("OpenType");
        ////附件路径
        strDocName = XmlParam.GetParamValue("DocName");
        string strDocDUID = XmlParam.GetParamValue("DocDUID");
        // Without a document name the controls stay empty and the redirect would carry empty
        // values.
        if (strDocName == "")
        {
            return;
        }
        try
        {
            // The extension is the last dot-separated part after the final backslash; for example,
            // 'd\offer.Docx' gives 'docx'.
            string[] aExt = strDocName.Substring(strDocName.LastIndexOf('\\') + 1).Split('.');
            if (aExt[aExt.Length - 1].ToLower() != "doc" && aExt[aExt.Length - 1].ToLower() != "docx")
            {
                return;
            }
            // The click handler builds the redirect from these controls, so they must be filled
            // here.
            GNIDTxt.Text = strTableName;
            SourceIDTxt.Text = strFieldVal;
            FieldIDConTxt.Text = strImageField;
            CurrterFilesTxt.Text = strDocName;
        }
        catch
        {
        }
    }
    //上传验证
    protected bool FileUploadCheck(FileUpload BtnFileUpload)
    {
        // Each failed check writes an alert script and returns false. In order, the checks are: no
        // posted file, empty name, no stream, then an extension other than .doc or .docx in any
        // letter case.
        if (BtnFileUpload.PostedFile == null)
        {
            Response.Write("<script>alert('请从选择比较的本地文档.')</script>");
            return false;
        }
        else
        {
            if (BtnFileUpload.PostedFile.FileName == "")
            {
                Response.Write("<script>alert('请从选择比较的本地文档.')</script>");
                return false;
            }
            if (BtnFileUpload.PostedFile.InputStream == null)
            {
                Response.Write("<script>alert('请从选择比较的本地文档.')</script>");
                return false;
            }
            string strUploadExt = System.IO.Path.GetExtension(BtnFileUpload.FileName).ToLower();
            if (strUploadExt != ".doc" && strUploadExt != ".docx")
            {
                Response.Write("<script>alert('请确认本地比较文档是否为word格式.')</script>");
                return false;
            }
        }
        return true;
    }

    protected void BtnLocalCompare_Click(object sender, EventArgs e)
    {
        if (FileUploadCheck(BtnFileUpload))
        {
            // A null file name ends the click with no message shown.
            if (BtnFileUpload.PostedFile.FileName == null)
            {
                return;
            }
            if (BtnFileUpload.PostedFile.FileName == "")
            {
                return;
            }

            // The temp directory is emptied before saving, so only the new upload remains in it.
            FileDealCompare fw = new MinoLix.WordCompare.FileDealCompare();
            //清理缓存目录  
            fw.DeleteDirectory(TempdirPath);
            Guid GUIDFormfi = System.Guid.NewGuid();
            // The saved name is the GUID's 32 hex digits plus the uploaded extension; for example,
            // 'memo.doc' becomes '<32 hex>.doc'.
            string strFileName = GUIDFormfi.ToString("n") + BtnFileUpload.PostedFile.FileName.Substring(BtnFileUpload.PostedFile.FileName.LastIndexOf('.'));
            // TempdirPath now names the file itself. The redirect passes only the bare name,
            // URL-encoded, along with the field ID and the current file name.
            TempdirPath = TempdirPath + "\\" + strFileName;
            //保存文件服务器
            BtnFileUpload.PostedFile.SaveAs(TempdirPath);
            //与系统原始文档并列开启新页面进行比较
            Response.Redirect("../Office/OfficeWordcComPares.aspx?ComType=3&GNID=" + GNIDTxt.Text + "&SourceID=" + SourceIDTxt.Text
                + "&GNFieldID=" + Server.UrlEncode(FieldIDConTxt.Text) + "&LSFileId=" + Server.UrlEncode(strFileName) + "&CurrentFLName=" + Server.UrlEncode(CurrterFilesTxt.Text), false);
        }
    }
}
