/*
 * Lists the stored history versions of a Word document so they can be compared. Page_Load reads
 * the table name (used as a function id), field value, image field and document name from the XML
 * parameters. It goes on only for a non-empty name ending in .doc or .docx, copies the values into
 * text boxes and builds an HTML version table into dataHtmlGrid. Any exception in that work is
 * swallowed, so the page still renders, without the list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MinoLix.WordCompare;

public partial class WebPage_DocComPares_WordVersionCompare : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{
    public string URL = "";//对比文件打开的路径
    public string strOpenType = "";//状态类型
    public string strDocName = "";//文档名称
    public string strFieldVal = ""; //文件信息ID
    public string strTableName=""; //GNID
    public string strImageField="";//编号
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string x_GUID = GUID;
        string strFieldName = XmlParam.GetParamValue("FieldName");
        strTableName = XmlParam.GetParamValue("TableName");
        strFieldVal = XmlParam.GetParamValue("FieldVal");
        strImageField = XmlParam.GetParamValue("ImageField");
        strOpenType = XmlParam.GetParamValue("OpenType");//c=直接关闭
        strDocName = XmlParam.GetParamValue("DocName");
        string strRichBox = XmlParam.GetParamValue("DocDUID");
        // An empty document name returns before any text box is filled.
        if (strDocName=="")
        {
            return;
        }
        try
        {
            //设置UI界面显示那些操作功能
            string[] strSuffix = strDocName.Substring(strDocName.LastIndexOf('\\') + 1).Split('.');
            if (strSuffix[strSuffix.Length-1].ToLower()!="doc"&&strSuffix[strSuffix.Length-1].ToLower()!="docx")
            {
                return;
            }
            GNIDTxt.Text = strTableName;
            SourceIDTxt.Text = strFieldVal;
            FieldIDConTxt.Text = strImageField;
            CurrterFilesTxt.Text = strDocName;
            // The table name is converted to an int to act as the function id for the history
            // lookup.
            GetEMWordVersionTableByGNID(strTableName.EMTo<Int32>(), strFieldVal);
        }
        catch
        { }
    }
    private void GetEMWordVersionTableByGNID(int GNID, string SourceID)
    {
        string dataHtml = "";
        System.Text.StringBuilder sbHtml = new System.Text.StringBuilder();
        WordCompareHelp wh = new WordCompareHelp();
        DataTable versionTable = wh.GetHistoryWord(GNID, SourceID); //获取文件数据
        //显示主数据的Table
        sbHtml.Append("<table border=\"1\" cellpadding=\"0\" cellspacing=\"0\" id='Word_ContentTab' style=\"cursor:hand;\"  >");
        //显示表头
        sbHtml.Append("<tr style=\"background-color:#8db2e3; text-align:center;\"><th  style=\"width:80px;text-align:center; \" title='当前文档与选中的历史文档对比'>操作 </th><th style=\"display:none;\">序号 </th><th >功能号 </th><th>来源编号 </th><th>上传人  </th><th>文件名称 </th><th>创建日期 </th><th  style=\"width:40px;text-align:center; \" title='选择【两条】历史文档对比'>选择 </th></tr>");
        // Builds one row per version. The compare button passes the row ID to showCompareWord, and
        // the checkbox's tag holds the same ID so two history versions can be picked.
        foreach (DataRow row in versionTable.Rows)
        {
            //操作是文档与文档对比
            sbHtml.Append(string.Format("<tr> <td style=\"border-color:White;width:80px;\"><input class='txtline' style=\"height:22px; width:80px;margin: 0px;\" value='对比' name=\"CRName\" type=\"button\" title='点击与单据当前文档对比(序号" + row["ID"] + ")' onclick=\"showCompareWord('" + row["ID"] + "')\"/></td>"));
            sbHtml.Append("<td style=\"border-color:White ;display:none;\">" + row["ID"] + "</td>");
            sbHtml.Append("<td style=\"border-color:White\">" + row["GNID"] + "</td>");
            // SourceID, the uploader column and WordName are HTML-encoded before they go into the
            // markup.
            sbHtml.Append("<td style=\"border-color:White\">" + HttpUtility.HtmlEncode(Convert.ToString(row["SourceID"])) + "</td>");
            sbHtml.Append("<td style=\"border-color:White\">" + HttpUtility.HtmlEncode(row["姓名"].EMTo<string>()) + "</td>");
            sbHtml.Append("<td style=\"border-color:White\">" + HttpUtility.HtmlEncode(row["WordName"].EMTo<string>()) + "</td>");
            sbHtml.Append("<td style=\"border-color:White\">" + row["CreateDate"] + "</td>");
            //操作是历史间文档对比
            sbHtml.Append(string.Format("<td style=\"border-color:White;width:40px;\" id='tdcheck'><input  class='txtline' style=\"height:22px; width:40px;margin: 0px;\" value='选中与历史间文档对比' name=\"CKName\" type=\"checkbox\" title='点击开始对比(序号" + row["ID"] + ")' ac=\"1\" tag='" + row["ID"] + "'/></td></tr>\n"));
        }
        sbHtml.Append("</table>");
        dataHtml = sbHtml.ToString();
        // The finished table markup is handed over as one string through dataHtmlGrid.
        dataHtmlGrid = dataHtml;
    }
}
