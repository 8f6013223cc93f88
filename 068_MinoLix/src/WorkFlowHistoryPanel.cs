/*
 * Renders one approval-history entry of a workflow as a fixed-size panel holding a two-row HTML
 * table. The constructor stores the entry's values and then builds the table at once through
 * AddTable, so the child controls exist as soon as construction ends, and later field changes do
 * not reach them. The first row holds the department and opinion-type label, an optional
 * attachment button, and the opinion text in a read-only textarea. The second row shows the
 * result, the approver name, and the submission and approval times, with a zero placeholder for
 * empty times.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
#region PanelControlInfo

/// <summary>
/// HistoryPanel 的摘要说明
/// </summary>
public class WorkFlowHistoryPanel : Panel
{
    /// <summary>
    /// 员工编号
    /// </summary>
    private string UserID;
    /// <summary>
    /// 审核意见
    /// </summary>
    private string appComment;
    /// <summary>
    /// 经理或会签批示
    /// </summary>
    private string ItemType;
    /// <summary>
    /// 会签或修改批示
    /// </summary>
    private string mind;
    /// <summary>
    /// 审核结果
    /// </summary>
    private string appResult;
    /// <summary>
    /// 审核人员编号
    /// </summary>
    private string approverID;
    /// <summary>
    /// 审核人员姓名
    /// </summary>
    private string approverName;
    /// <summary>
    /// 审核时间
    /// </summary>
    private string appTime;
    /// <summary>
    /// 前向批示
    /// </summary>
    private string frontStr;
    /// <summary>
    /// 部门
    /// </summary>
    private string department;
    /// <summary>
    /// 附件名称
    /// </summary>
    private string annexName;
    /// <summary>
    /// 附件ID
    /// </summary>
    private string number;

    /// <summary>
    /// Submission time shown in the 提交时间 cell; when it is null or empty, the zero placeholder
    /// appears instead.
    /// </summary>
    private string subitTime;
    /// <summary>
    /// 表构造
    /// </summary>
    /// <param name="argUserID"></param>
    /// <param name="department"></param>
    /// <param name="argAppComment"></param>
    /// <param name="argItemType"></param>
    /// <param name="argMind"></param>
    /// <param name="argAppResult"></param>
    /// <param name="argApproverID"></param>
    /// <param name="argApproverName"></param>
    /// <param name="argAppTime"></param>
    /// <param name="isSimple"></param>
    public WorkFlowHistoryPanel(string argUserID, string argAppComment, string argItemType, string argMind, string argAppResult, string argApproverID, string argApproverName, string argAppTime, string department, bool isSimple, string annexName, string number,string subitTime)
    {
        // Every field is first reset to empty and then overwritten below, so a null argument still
        // ends up null; the null-or-empty checks on annexName, subitTime and appTime treat null
        // the same as empty.
        this.UserID = string.Empty;
        this.appComment = string.Empty;
        this.ItemType = string.Empty;
        this.mind = string.Empty;
        this.appResult = string.Empty;
        this.approverID = string.Empty;
        this.approverName = string.Empty;
        this.appTime = string.Empty;
        this.frontStr = string.Empty;
        this.department = string.Empty;
        this.annexName = string.Empty;
        this.number = string.Empty;
        this.subitTime=string.Empty;
        // The size is fixed at 690 by 90 pixels whatever the content length.
        this.Width = 690;
        this.Style["text-align"] = "center";

        this.UserID = argUserID;
        this.appComment = argAppComment;
        this.ItemType = argItemType;
        this.mind = argMind;
        this.appResult = argAppResult;
        this.approverID = argApproverID;
        this.approverName = argApproverName;
        this.appTime = argAppTime;
        this.department = department;
        this.Height =90;
        this.annexName = annexName;
        this.number = number;
        this.subitTime = subitTime;
        // Must come after all assignments, because AddTable reads the fields; calling it earlier
        // would render empty cells.
        AddTable(this.ItemType);
    }
    /// <summary>
    /// 表格
    /// </summary>
    /// <param name="typeString"></param>
    private void AddTable(string typeString)
    {
        HtmlTable ht = new HtmlTable();
        ht.Attributes["align"] = "center";
        ht.Attributes.Add("class", "historyClass");
        ht.Align = "center";
        // This reads the ItemType field, which holds the same value as typeString. Only the exact
        // values 审批 and 会签 get a border colour, and any other type is drawn without an inline
        // border.
        if (ItemType == "审批")
        {
            ht.Style["border"] = "1px blue solid";
        }
        if (ItemType == "会签")
        {
            ht.Style["border"] = "1px #4486BE solid";
        }

        HtmlTableRow htrow1 = new HtmlTableRow();
        HtmlTableCell htcell = new HtmlTableCell();
        htcell.Attributes["colspan"] = "1";
        htcell.Style.Add("word-break","break-all");
        htcell.Attributes.Add("class", "historyTd1");
        // Department and type are HTML-encoded and joined into a label, e.g. department X with
        // type 审批 renders X, a line break, then 审批意见.
        htcell.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(department) + "<br />" + HttpUtility.HtmlEncode(ItemType) + "意见<br />"));

        // The attachment button appears only when annexName is non-empty; its RecordId attribute
        // carries number, and the client Download handler receives the button itself.
        if (!string.IsNullOrEmpty(annexName))
        {
            HtmlInputButton mydownload = new HtmlInputButton();
            mydownload.Attributes.Add("RecordId", number);
            mydownload.Value = "附件";
            mydownload.Style.Add("width", "35px");
            mydownload.Style.Add("height", "20px");
            mydownload.Style.Add("margin-bottom", "0px");
            mydownload.Style.Add("margin-right", "0px");
            mydownload.Attributes.Add("class", "btn");
            mydownload.Attributes.Add("title", "点击下载附件");
            mydownload.Attributes.Add("onclick", "Download(this)");
            htcell.Controls.Add(mydownload);
        }
        HtmlTextArea myarea = new HtmlTextArea();
        myarea.Attributes["rows"] = "2";
        myarea.Attributes.Add("class", "historyTxt");
        myarea.Attributes["readonly"] = "true";
        myarea.Style.Add("cursor", "default");
        // The opinion shown is mind; appComment is stored but is not rendered here.
        myarea.Value = mind;
        HtmlTableCell hc2 = new HtmlTableCell();
        // A colspan of 7 plus the single label cell makes 8 columns, matching the eight cells of
        // the second row.
        hc2.Attributes["colspan"] = "7";
        hc2.Attributes.Add("class", "historyTd2");
        hc2.Controls.Add(myarea);
        htrow1.Controls.Add(htcell);
        htrow1.Controls.Add(hc2);
        ht.Controls.Add(htrow1);

        HtmlTableRow htrow2 = new HtmlTableRow();
        HtmlTableCell hc3 = new HtmlTableCell();
        hc3.Attributes.Add("class", "historyTd3");  
        hc3.Controls.Add(new LiteralControl("审签结果"));
        htrow2.Controls.Add(hc3);
        HtmlTableCell hc4 = new HtmlTableCell();
        hc4.Attributes.Add("class", "historyTd4");
        hc4.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(appResult)));
        htrow2.Controls.Add(hc4);
        HtmlTableCell hc5 = new HtmlTableCell();
        hc5.Attributes.Add("class", "historyTd5");
        hc5.Controls.Add(new LiteralControl("审签人姓名"));
        htrow2.Controls.Add(hc5);
        HtmlTableCell hc6 = new HtmlTableCell();
        hc6.Attributes.Add("class", "historyTd6");
        hc6.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(approverName)));
        htrow2.Controls.Add(hc6);
        HtmlTableCell hc7 = new HtmlTableCell();
        hc7.Attributes.Add("class", "historyTd7");
        hc7.Controls.Add(new LiteralControl("提交时间"));
        htrow2.Controls.Add(hc7);
        HtmlTableCell hc8 = new HtmlTableCell();
        hc8.Attributes.Add("class", "historyTd8");
        // An empty submission time shows the all-zero placeholder so the cell never collapses.
        if (string.IsNullOrEmpty(subitTime))
        {
            hc8.Controls.Add(new LiteralControl("0000-00-00 00:00:00"));
        }
        else
        {
            hc8.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(subitTime)));
        }
        htrow2.Controls.Add(hc8);
        HtmlTableCell hc9 = new HtmlTableCell();
        hc9.Attributes.Add("class", "historyTd9");
        hc9.Controls.Add(new LiteralControl("审签时间"));
        htrow2.Controls.Add(hc9);
        HtmlTableCell hc10 = new HtmlTableCell();
        hc10.Attributes.Add("class", "historyTd10");
        // The approval time falls back to the same placeholder.
        if (string.IsNullOrEmpty(appTime))
        {
            hc10.Controls.Add(new LiteralControl("0000-00-00 00:00:00"));
        }
        else
        {
            hc10.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(appTime)));
        }
        htrow2.Controls.Add(hc10);
        ht.Controls.Add(htrow2);
        // The finished table becomes the panel's child, so it renders with the panel.
        this.Controls.Add(ht);
    }
}
#endregion
