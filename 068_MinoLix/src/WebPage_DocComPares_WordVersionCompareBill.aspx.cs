/*
 * Lets the user search other bills by code and pick one whose Word document is compared with the
 * current one. Page_Load reads the attachment parameters from XmlParam. On first load it fills the
 * search box with the first half of the current key followed by '...'. When the document is a doc
 * or docx, it also stores the table name, key, field and document name in controls. BtnFind_Click
 * queries GetBillWord with those values and the search text. BindHtml renders at most eight
 * columns of the result, with a button per row that passes the row's primary key to
 * showCompareWord.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using MinoLix.WordCompare;

public partial class WebPage_DocComPares_WordVersionCompareBill : EMSessionPage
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
        if (!IsPostBack)
        {
            // Integer division rounds down: 'ABCDEF' gives 'ABC...', 'ABCDE' gives 'AB...', and an
            // empty key gives '...'.
            TxtBoxBillCode.Value = strFieldVal.Substring(0, (strFieldVal.Length / 2)) + "...";
        }
        // Without a document name the controls stay empty, so a later search runs with GNID 0 and
        // an empty key.
        if (strDocName == "")
        {
            return;
        }
        try
        {
            // The extension is the last dot-separated part after the final backslash; for example,
            // 'p\bill.DOCX' gives 'docx'.
            string[] aExt = strDocName.Substring(strDocName.LastIndexOf('\\') + 1).Split('.');
            if (aExt[aExt.Length - 1].ToLower() != "doc" && aExt[aExt.Length - 1].ToLower() != "docx")
            {
                return;
            }
            GNIDTxt.Text = strTableName;
            SourceIDTxt.Text = strFieldVal;
            FieldIDConTxt.Text = strImageField;
            CurrterFilesTxt.Text = strDocName;
        }
        catch
        {
        }
    }
    /// <summary>
    /// 单据查询要比较的文档
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void BtnFind_Click(object sender, EventArgs e)
    {
        // GNIDTxt holds the table name stored by Page_Load, parsed to an int here.
        int intGNID = GNIDTxt.Text.EMTo<int>();
        string strSourceID = SourceIDTxt.Text;
        // Searching with text equal to the current bill's own key returns without querying or
        // changing the grid.
        if (strSourceID.Trim() == TxtBoxBillCode.Value.Trim())
        {
            return;
        }
        WordCompareHelp wch = new WordCompareHelp();
        string primayFieldName = string.Empty;

        // GetBillWord reports the primary key column through its out parameter, and BindHtml needs
        // it to build each row's compare button.
        BindHtml(wch.GetBillWord(intGNID, strSourceID, TxtBoxBillCode.Value, out primayFieldName), primayFieldName);
    }
    /// <summary>
    /// 绑定html
    /// </summary>
    /// <param name="dt">数据源</param>
    /// <param name="primaryFieldName">主键字段</param>
    private void BindHtml(DataTable dt, string primaryFieldName)
    {
        // Cleared first so that a new search replaces the previous grid.
        dataHtmlGrid = "";
        StringBuilder sb = new StringBuilder();
        sb.Append("<table border=\"1\" cellpadding=\"0\" cellspacing=\"0\" style=\"cursor:hand;\"  >");
        sb.Append("<tr style=\"background-color:#8db2e3; text-align:center;\"><th style='text-align:center;'>操作 </th>");
        // iCol counts down from 8, so the header and every row stop after the first eight columns
        // and stay aligned; for example, a 12-column result shows columns 1 to 8.
        int iCol = 8;
        // A null table still produces a header containing only the action column.
        if (dt != null)
        foreach (DataColumn cn in dt.Columns)
        {
            sb.Append("<th style=\"border-color:White\">" + HttpUtility.HtmlEncode(cn.ColumnName) + "</th>");
            --iCol;
            if (iCol <= 0)
            {
                iCol = 8;
                break;
            }
        }
        sb.Append("</tr>");
        // A null or empty result ends as a header-only table.
        if (dt == null || dt.Rows.Count == 0)
        {
            sb.Append("</table>");
            dataHtmlGrid = sb.ToString();
            return;
        }
        foreach (DataRow dr in dt.Rows)
        {
            // Reset for every row so each row gets its own eight-column budget.
            iCol = 8;
            // The key is first encoded as a JavaScript string for the quoted argument, then
            // HTML-encoded for the attribute; for example, O'Brien becomes O\'Brien before HTML
            // encoding.
            sb.Append(string.Format("<tr> <td style=\"border-color:White\"><input  class='txtline' style=\"width:50px;text-align:center;\" value='对比' name=\"CRName\" type=\"button\" onclick=\"showCompareWord('{0}')\"/></td>", HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(dr[primaryFieldName])))));
            foreach (DataColumn cn in dt.Columns)
            {
                sb.Append("<td style=\"border-color:White\">" + HttpUtility.HtmlEncode(dr[cn.ColumnName]) + "</td>");
                --iCol;
                if (iCol <= 0)
                {
                    iCol = 8;
                    break;
                }
            }
            sb.Append("</tr>");
        }
        sb.Append("</table>");
        dataHtmlGrid = sb.ToString();
    }
}
