/*
 * Lets the user pick a stored history version of a Word attachment and compare it with a locally
 * uploaded file. Page_Load reads the attachment parameters from XmlParam and stops unless the
 * document name ends in doc or docx. It then copies the values into page controls and renders the
 * stored versions as an HTML table of checkboxes. On click, the upload is checked and the temp
 * directory is cleared. The file is saved there under a GUID name, and the browser is redirected
 * to the comparison page with ComType 5, the chosen history ID as SourceID and the saved name as
 * LSFileId.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using MinoLix.WordCompare;

public partial class WebPage_DocComPares_WordHistoryCompareLocal : EMSessionPage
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
        // Without a document name there is nothing to compare, and no version table is built.
        if (strDocName == "")
        {
            return;
        }
        try
        {
            // Takes the text after the last backslash, splits it on dots and uses the last part as
            // the extension; for example, 'a\b\plan.v2.DOCX' gives 'docx'. A name with no dot
            // yields the whole name, which fails the check.
            string[] aExt = strDocName.Substring(strDocName.LastIndexOf('\\') + 1).Split('.');
            if (aExt[aExt.Length - 1].ToLower() != "doc" && aExt[aExt.Length - 1].ToLower() != "docx")
            {
                return;
            }
            // These controls carry the values across postbacks to the click handler. The table
            // name in GNIDTxt is also parsed as the integer GNID for the version search below.
            GNIDTxt.Text = strTableName;
            SourceIDTxt.Text = strFieldVal;
            FieldIDConTxt.Text = strImageField;
            CurrterFilesTxt.Text = strDocName;
            //搜索版本
            this.GetEMWordVersionTableByGNID(strTableName.EMTo<int>(), strFieldVal);
        }
        catch
        {
        }
    }

    /// <summary>
    /// 搜索word版本历史
    /// </summary>
    /// <param name="GNID"></param>
    /// <param name="SourceID"></param>
    private void GetEMWordVersionTableByGNID(int GNID, string SourceID)
    {
        // Fills dataHtmlGrid with one row per record returned by GetHistoryWord, HTML-encoding
        // every cell. Each row's checkbox holds the record ID in its tag and title and calls the
        // client-side CheckSelectCompare handler.
        StringBuilder sb = new StringBuilder();
        WordCompareHelp sc = new WordCompareHelp();
        DataTable dt = sc.GetHistoryWord(GNID, SourceID);
        sb.Append("<table border=\"1\"  id=\'Word_ContentTab\' cellpadding=\"0\" cellspacing=\"0\" style=\"cursor:hand;\"  >");
        sb.Append("<tr style=\"background-color:#8db2e3; text-align:center;\"><th  style=\"width:60px;text-align:center; \">选择 </th><th style=\"display:none;\">序号 </th><th >功能号 </th><th>来源编号 </th><th>上传人 </th><th>文件名称 </th><th>创建日期 </th></tr>");
        foreach (DataRow dr in dt.Rows)
        {
            sb.Append(string.Format("<tr> <td style=\"border-color:White;width:60px;\"><input style=\"height:22px; width:50px;margin: 0px;\" value='对比' name=\"CRName\"  class='txtline' type=\"checkbox\" title='点击开始对比(序号{0})'  ac=\"1\" tag=\'{0}\' onclick=\"CheckSelectCompare()\"/></td>", HttpUtility.HtmlEncode(dr["ID"])));
            // The ID cell is hidden. Visible columns are function number, source, uploader name,
            // file name and creation date.
            sb.Append("<td style=\"border-color:White ;display:none;\">" + HttpUtility.HtmlEncode(dr["ID"]) + "</td>");
            sb.Append("<td style=\"border-color:White\">" + HttpUtility.HtmlEncode(dr["GNID"]) + "</td>");
            sb.Append("<td style=\"border-color:White\">" + HttpUtility.HtmlEncode(dr["SourceID"]) + "</td>");
            sb.Append("<td style=\"border-color:White\">" + HttpUtility.HtmlEncode(dr["姓名"].EMTo<string>()) + "</td>");
            sb.Append("<td style=\"border-color:White\">" + HttpUtility.HtmlEncode(dr["WordName"].EMTo<string>()) + "</td>");
            sb.Append("<td style=\"border-color:White\">" + HttpUtility.HtmlEncode(dr["CreateDate"]) + "</td></tr>\n");
        }
        sb.Append("</table>");
        dataHtmlGrid = sb.ToString();
    }

    /// <summary>
    /// 上传验证
    /// </summary>
    /// <param name="BtnFileUpload"></param>
    /// <returns></returns>
    protected bool FileUploadCheck(FileUpload BtnFileUpload)
    {
        // Each failed check writes an alert script and returns false. The checks run in order: no
        // posted file, empty file name, no input stream, then an extension other than .doc or
        // .docx.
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
            // The extension is lowercased before comparing; for example, 'Report.DOCX' becomes
            // '.docx'.
            string strUploadExt = System.IO.Path.GetExtension(BtnFileUpload.FileName).ToLower();
            if (strUploadExt != ".doc" && strUploadExt != ".docx")
            {
                Response.Write("<script>alert('请确认本地比较文档是否为word格式.')</script>");
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 本地文件与历史文档进行对比
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void BtnLocalCompare_Click(object sender, EventArgs e)
    {
        // A history record must already be chosen in TxtHistoryID before any upload is handled.
        if (string.IsNullOrEmpty(TxtHistoryID.Text))
        {
            Response.Write("<script>alert('选择一个历史文档.')</script>");
            return;
        }
        //上传文件
        if (FileUploadCheck(BtnFileUpload))
        {
            // The temp directory is emptied before saving, so a previous upload in it is removed.
            FileDealCompare fw = new MinoLix.WordCompare.FileDealCompare();
            //清理缓存目录  
            fw.DeleteDirectory(TempdirPath);
            Guid GUIDFormfi = System.Guid.NewGuid();
            // The saved name is the GUID's 32 hex digits plus the uploaded extension; for example,
            // 'plan.docx' becomes '<32 hex>.docx', giving each upload its own name.
            string strFileName = GUIDFormfi.ToString("n") + BtnFileUpload.PostedFile.FileName.Substring(BtnFileUpload.PostedFile.FileName.LastIndexOf('.'));
            // From here TempdirPath points at the saved file rather than the directory. The
            // redirect sends the bare file name, URL-encoded, together with the current file name.
            TempdirPath = TempdirPath + "\\" + strFileName;
            //保存文件服务器
            BtnFileUpload.PostedFile.SaveAs(TempdirPath);
            //与系统原始文档并列开启新页面进行比较
            Response.Redirect("../Office/OfficeWordcComPares.aspx?ComType=5&GNID=" + GNIDTxt.Text + "&SourceID=" + TxtHistoryID.Text
               + "&LSFileId=" + Server.UrlEncode(strFileName) + "&CurrentFLName=" + Server.UrlEncode(CurrterFilesTxt.Text), false);
        }
    }
}
