/*
 * Builds a reminder panel for a record. The panel is either an HTML table or a menu item, with one
 * clickable entry per enabled kind of attachment: additional documents, approval steps, related
 * records and feedback. Each entry shows its count. Callers first set the display flags and counts
 * through the properties, then call GetRemindTab or GetRemindEMmenuItem, which read them.
 * GetRemindTab assembles rows through GetFirstRow, InitTabProp and GetContentRow, then renders the
 * finished table to a string. GetRemindEMmenuItem turns the same flags into child entries of the
 * menu item.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Web.UI.WebControls;
using Newtonsoft.Json;

public class VindicateCoorpOpBtnCreator
{

    /// <summary>
    /// Display flags read by both builder methods; they default to false, so nothing beyond the
    /// title row appears until a caller sets them.
    /// </summary>
    private bool _isAppendDocument;
    private bool _isAppendLinkRecord;
    private bool _isAppendSPHQ;
    private bool _iSAppendFanKui;

    public  string startSerURL;

    public  string endSerURL;

    /// <summary>
    /// 附属文档数量
    /// </summary>
    private  int _AppendDocumentNum;
    /// <summary>
    /// 关联记录数量
    /// </summary>
    private  int _LinkRecordNum;
    /// <summary>
    /// 审批环节数量
    /// </summary>
    private  int _SPHQNum;
    /// <summary>
    /// 反馈数量
    /// </summary>
    private  int _FanKuiNum;
    /// <summary>
    /// 产品是否属于协同版
    /// </summary>
    private  bool _isUseCoorp;
    /// <summary>
    /// 是否添加附属文档
    /// </summary>
    public bool  IsAppendDocument
    {
        get
        {

            return _isAppendDocument;
        }

        set
        {
            _isAppendDocument = value;
        }
    }
    /// <summary>
    /// 是否显示关联记录
    /// </summary>
    public bool IsAppendLinkRecord
    {
        get
        {

            return _isAppendLinkRecord;
        }

        set
        {
            _isAppendLinkRecord = value;
        }
    }
    /// <summary>
    /// 是否显示审批环节
    /// </summary>
    public bool IsAppendSPHQ
    {
        get
        {

            return _isAppendSPHQ;
        }

        set
        {
            _isAppendSPHQ = value;
        }
    }
    /// <summary>
    /// 是否显示附属反馈
    /// </summary>
    public bool IsAppendFanKui
    {
        get
        {

            return _iSAppendFanKui;
        }

        set
        {
            _iSAppendFanKui = value;
        }
    }
    /// <summary>
    /// 附属文档数量
    /// </summary>
    public int AppendDocumentNum
    {
        get
        {

            return _AppendDocumentNum;
        }

        set
        {
            _AppendDocumentNum = value;
        }
    }
    public int LinkRecordNum
    {
        get
        {

            return _LinkRecordNum;
        }

        set
        {
            _LinkRecordNum = value;
        }
    }
    public int SPHQNum
    {
        get
        {

            return _SPHQNum;
        }

        set
        {
            _SPHQNum = value;
        }
    }
    public int FanKuiNum
    {
        get
        {

            return _FanKuiNum;
        }

        set
        {
            _FanKuiNum = value;
        }
    }
    /// <summary>
    /// Approval entries are built only when this and IsAppendSPHQ are both true.
    /// </summary>
    public bool IsUseCoorp
    {
        get
        {
            return _isUseCoorp;
        }

        set
        {
            _isUseCoorp = value;
        }
    }

    /// <summary>  
    /// c#获取表格内容   转为字符串  
    /// </summary>  
    /// <returns></returns>  
    private string GetHtmlTableContentHtml(HtmlTable table)
    {
        // Renders the table through an HtmlTextWriter over a StringWriter and returns the
        // collected markup; the writer is flushed before the string is read so buffered output is
        // included.
        string strHtml = "";
        System.IO.StringWriter sw = new System.IO.StringWriter();
        HtmlTextWriter htw = new HtmlTextWriter(sw);        
            table.RenderControl(htw);
            htw.Flush();
            htw.Close();          
            strHtml = sw.ToString();        
        return strHtml;
    }


    /// <summary>
    /// Returns the table and, through innerHtml, its rendered markup. Rows come in a fixed order:
    /// title row, then document, approval, related-record and feedback rows, each added only when
    /// its condition holds. innerHtml is produced after the last row is added, so it matches the
    /// returned table.
    /// </summary>
    public HtmlTable GetRemindTab(string Tabtitle, string ContentTitle, string appendDocumentName, string linkRecordTitle, string feedBackTitle, string SPHQTitle,out string  innerHtml)
    {
        HtmlTable ret = new HtmlTable();
        HtmlTableRow row0 = GetFirstRow(ContentTitle);
        ret.Rows.Add(row0);
        // Sets only table-level attributes (border, spacing, tooltip from Tabtitle and style), so
        // calling it after the first row is added has no effect on the rows.
        InitTabProp(Tabtitle, ret);
        if (!this.IsAppendDocument)
        {
            HtmlTableRow row = GetContentRow(appendDocumentName, AppendDocumentNum, "cmd_OpenAdditionDocument");
            ret.Rows.Add(row);
        }
        // The approval row needs both the product flag and its own display flag.
        if (this.IsUseCoorp && this.IsAppendSPHQ)
        {
            HtmlTableRow row = GetContentRow(SPHQTitle, SPHQNum, "cmd_OpenSPHQ");
            ret.Rows.Add(row);
        }
        if (this.IsAppendLinkRecord)
        {
            HtmlTableRow row = GetContentRow(linkRecordTitle, LinkRecordNum, "cmd_ReationInfo");
            ret.Rows.Add(row);
        }
        if (IsAppendFanKui)
        {
            HtmlTableRow row = GetContentRow(feedBackTitle, FanKuiNum, "cmd_OpenFeedBack");
            ret.Rows.Add(row);
        }
        innerHtml = GetHtmlTableContentHtml(ret);
        return ret;
    }
    /// <summary>
    /// Gives the item the fixed ID "item3" and fixed CSS classes. Each enabled kind becomes a child
    /// entry whose text is the title with its count in brackets. For example, title "X" with count
    /// 3 gives "X[3]". The entry's script calls the matching function on the parent window with the
    /// title.
    /// </summary>
    public EMmenuItem GetRemindEMmenuItem(string ChildTitle, string Tabtitle, string ContentTitle, string appendDocumentName, string linkRecordTitle, string feedBackTitle, string SPHQTitle)
    {
        EMmenuItem ret = new EMmenuItem();
        ret.ID = "item3";
        ret.ChildTitle = ChildTitle;
        ret.ItemCssClass = "menuItemStyle";
        ret.ChildTitleDivCSS = "itemTitleStylel";
        ret.ChildContentCSS = "itemBodyStyle";
        HtmlTable ContentTable = new HtmlTable();
        HtmlTableRow row0 = GetFirstRow(ContentTitle);
        ContentTable.Rows.Add(row0);
        InitTabProp(Tabtitle, ContentTable);

        if (this.IsUseCoorp && this.IsAppendSPHQ)
        {
            // Unlike the table rows, these scripts carry a parent. prefix, so the functions are
            // looked up in the enclosing frame's window.
            ret.AddChildContent(SPHQTitle + "[" + SPHQNum.ToString() + "]", "parent.cmd_OpenSPHQ('" + SPHQTitle + "')", null);

        }
        if (this.IsAppendLinkRecord)
        {
            ret.AddChildContent(linkRecordTitle + "[" + LinkRecordNum.ToString() + "]", "parent.cmd_ReationInfo('" + linkRecordTitle + "')", null);

        }

        if (IsAppendFanKui)
        {
            ret.AddChildContent(feedBackTitle + "[" + FanKuiNum.ToString() + "]", "parent.cmd_OpenFeedBack('" + feedBackTitle + "')", null);

        }
        return ret;
    }
    /// <summary>
    /// Header row: one centered cell holding the content title, on a 25px blue bar in 11pt text.
    /// </summary>
    private static HtmlTableRow GetFirstRow(string ContentTitle)
    {
        HtmlTableRow row0 = new HtmlTableRow();
        row0.Style.Value = "height: 25px; background-color: #9DC1F3; font-size: 11pt;";
        HtmlTableCell cell01 = new HtmlTableCell();
        cell01.Align = "center";
        cell01.InnerText = ContentTitle;
        row0.Cells.Add(cell01);
        return row0;
    }
    private static void InitTabProp(string Tabtitle, HtmlTable ret)
    {
        ret.Border = 0;
        ret.Attributes["title"] = Tabtitle;
        ret.CellPadding = 0;
        ret.CellSpacing = 0;
        ret.Style.Value = "cursor: default; width: 100%; border-collapse: collapse;";
    }
    /// <summary>
    /// Builds one button-like row. The row has a centered cell holding a div, which wraps a one-row
    /// table of left cap image, 190px text cell and right cap image.
    /// </summary>
    private HtmlTableRow GetContentRow(string remindText, int remindCount, string eventName)
    {
        HtmlTableRow row = new HtmlTableRow();
        HtmlTableCell cell = new HtmlTableCell();
        cell.Style.Value = "padding-top: 3px; padding-bottom: 3px;";
        cell.Align = "center";
        HtmlGenericControl div = new HtmlGenericControl();
        div.TagName = "div";
        HtmlTable contailTable = new HtmlTable();
        contailTable.CellPadding = 0;
        contailTable.CellSpacing = 0;
        HtmlTableRow row1 = new HtmlTableRow();
        HtmlTableCell cell1 = new HtmlTableCell();
        HtmlImage image1 = new HtmlImage();
        // Each cap image gets a fresh GUID-based ID prefixed with "B", so repeated rows on one
        // page never share control IDs.
        image1.ID = "B" + Guid.NewGuid().ToString();
        image1.Src = "../Images/btn-left-bk24.gif";
        cell1.Controls.Add(image1);
        row1.Cells.Add(cell1);
        HtmlTableCell cell2 = new HtmlTableCell();
        cell2.Style.Value = "background-image: url('../Images/btn-center-bk24.gif'); width:190px";
        // With a non-empty eventName, clicking the text cell calls that script function with
        // remindText as a single-quoted argument, e.g. cmd_OpenSPHQ('Approval'). With an empty
        // eventName, no click handler is added.
        if (!string.IsNullOrEmpty(eventName))
        {
            cell2.Attributes.Add("onclick", eventName + "('" + remindText + "')");
        }
        // Text shows the label with its count in brackets, e.g. "Feedback[2]".
        cell2.InnerText = remindText + "[" + remindCount.ToString() + "]";
        row1.Cells.Add(cell2);
        HtmlTableCell cell3 = new HtmlTableCell();
        HtmlImage image3 = new HtmlImage();
        image3.ID = "B" + Guid.NewGuid().ToString();
        image3.Src = "../Images/btn-right-bk24.gif";
        cell3.Controls.Add(image3);
        row1.Cells.Add(cell3);
        contailTable.Rows.Add(row1);
        div.Controls.Add(contailTable);
        cell.Controls.Add(div);
        row.Cells.Add(cell);
        return row;
    }


   

}
