/*
 * Renders a free-text question as HTML controls for each display mode BaseQuestion asks for:
 * browsing, answering, reviewing, executing and showing the result. Every mode starts with the
 * question's sort text and name; the modes differ in whether the text area is editable, whether a
 * score box appears and whether ExecResult is filled in. All modes except browsing give their
 * table the question ID and a questionType attribute, and the inner controls use the "span_" and
 * "txt_" prefixes with the same ID, so controls of different questions can be told apart by ID.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
/// <summary>
/// 主观题类
/// </summary>
public class FreeQuestion : BaseQuestion
{
    public FreeQuestion()
    {
    }
    /// <summary>
    /// 查看的html
    /// </summary>
    /// <returns></returns>
    protected override HtmlControl CreateBrowseHtml()
    {
        HtmlTable table = new HtmlTable();
        HtmlTableRow row1 = new HtmlTableRow();
        HtmlTableCell cell1 = new HtmlTableCell();
        cell1.InnerHtml = this.QuestionSort + sortAccord + this.QuestionName;
        row1.Controls.Add(cell1);
        table.Controls.Add(row1);
        HtmlTableRow row2 = new HtmlTableRow();
        HtmlTableCell cell2 = new HtmlTableCell();
        HtmlTextArea txtArea = new HtmlTextArea();
        txtArea.Cols = 100;
        txtArea.Rows = 7;
        // Browse mode shows an empty, disabled box: it marks where an answer goes without
        // accepting input.
        txtArea.Disabled = true;
        cell2.Controls.Add(txtArea);
        row2.Controls.Add(cell2);
        table.Controls.Add(row2);

        return table;
    }

    /// <summary>
    /// 测试时的html
    /// </summary>
    /// <returns></returns>
    protected override HtmlControl CreateAnserHtml()
    {
        HtmlGenericControl mainDiv = new HtmlGenericControl();
        mainDiv.TagName = "div";

        //div框标题部份：
        HtmlGenericControl divTitle = new HtmlGenericControl();
        divTitle.TagName = "div";
        divTitle.Attributes.Add("class", "emWidgetTitle EmTestClass");
        // The toggle div passes itself to the client-side divToggleClick handler when clicked;
        // float:left places it beside the question name in the title.
        string operateDiv = "<div class=\"ToggleBtn\" onclick=\"divToggleClick(this)\" style=\"float:left;\"></div>";
        divTitle.InnerHtml = operateDiv + this.QuestionName;
        mainDiv.Controls.Add(divTitle);


        HtmlTable table = new HtmlTable();
        table.Attributes.Add("class", "EmTestTable");
        table.Attributes["questionType"] = this.QuestionType;
        table.ID = this.QuestionID;
        HtmlTableRow row1 = new HtmlTableRow();
        HtmlTableCell cell1 = new HtmlTableCell();
        cell1.InnerHtml = this.QuestionSort + sortAccord + this.QuestionName;
        row1.Controls.Add(cell1);
        HtmlTableCell cell11 = new HtmlTableCell();
        cell11.InnerHtml = "主观题答分(0到100之间)：";
        HtmlInputText inputtext = new HtmlInputText();
        inputtext.ID = "span_" + QuestionID;
        cell11.Align = "left";
        cell11.Controls.Add(inputtext);
        inputtext.Style["width"] = "100px";
        // Strips every non-digit on each key release, so typing "8a5" leaves "85"; only digits
        // reach the form.
        inputtext.Attributes["onkeyup"] = "this.value=this.value.replace(/[^\\d]/g,'')";
        row1.Controls.Add(cell11);
        table.Controls.Add(row1);
        HtmlTableRow row2 = new HtmlTableRow();
        HtmlTableCell cell2 = new HtmlTableCell();
        // Spans both cells of the first row (question text and score box), so the answer box runs
        // the full table width.
        cell2.ColSpan = 2;
        HtmlTextArea txtArea = new HtmlTextArea();
        txtArea.ID = "txt_" + QuestionID;
        txtArea.Cols = 100;
        txtArea.Rows = 7;
        cell2.Controls.Add(txtArea);
        row2.Controls.Add(cell2);
        table.Controls.Add(row2);
        mainDiv.Controls.Add(table);
        return mainDiv;
    }

    /// <summary>
    /// 评审时的html
    /// </summary>
    /// <returns></returns>
    protected override HtmlControl CreateCheckHtml()
    {
        HtmlTable table = new HtmlTable();
        table.Attributes["questionType"] = this.QuestionType;
        table.ID = this.QuestionID;
        HtmlTableRow row1 = new HtmlTableRow();
        HtmlTableCell cell1 = new HtmlTableCell();
        cell1.InnerHtml = this.QuestionSort + sortAccord + this.QuestionName;
        row1.Controls.Add(cell1);
        HtmlTableCell cell11 = new HtmlTableCell();
        cell11.InnerHtml = "主观题打分比例在(0到100之间)：";
        HtmlInputText inputtext = new HtmlInputText();
        // The score box keeps the same span_ ID as in answer mode.
        inputtext.ID = "span_" + QuestionID;
        cell11.Align = "left";
        cell11.Controls.Add(inputtext);
        inputtext.Style["width"] = "100px";
        inputtext.Attributes["onkeyup"] = "this.value=this.value.replace(/[^\\d]/g,'')";
        row1.Controls.Add(cell11);

        table.Controls.Add(row1);
        HtmlTableRow row2 = new HtmlTableRow();
        HtmlTableCell cell2 = new HtmlTableCell();
        cell2.ColSpan = 2;
        HtmlTextArea txtArea = new HtmlTextArea();
        txtArea.ID = "txt_" + QuestionID;
        // In review mode the answer text is shown read-only from ExecResult while the score box
        // stays editable.
        txtArea.Disabled = true;
        txtArea.Cols = 100;
        txtArea.Rows = 7;
        txtArea.Value = this.ExecResult;
        cell2.Controls.Add(txtArea);
        row2.Controls.Add(cell2);
        table.Controls.Add(row2);

        return table;
    }

    /// <summary>
    /// 执意相关操作的html
    /// </summary>
    /// <returns></returns>
    protected override HtmlControl CreateExecHtml()
    {
        HtmlTable table = new HtmlTable();
        table.Attributes["questionType"] = this.QuestionType;
        table.ID = this.QuestionID;
        HtmlTableRow row1 = new HtmlTableRow();
        HtmlTableCell cell1 = new HtmlTableCell();
        cell1.InnerHtml = this.QuestionSort + sortAccord + this.QuestionName;
        row1.Controls.Add(cell1);
        table.Controls.Add(row1);

        HtmlTableRow row2 = new HtmlTableRow();
        HtmlTableCell cell2 = new HtmlTableCell();
        HtmlTextArea txtArea = new HtmlTextArea();
        txtArea.ID = "txt_" + QuestionID;
        txtArea.Cols = 100;
        txtArea.Rows = 7;
        txtArea.Disabled = true;
        // Exec mode shows the saved ExecResult in a disabled box and has no score box.
        txtArea.Value = this.ExecResult;
        cell2.Controls.Add(txtArea);
        row2.Controls.Add(cell2);
        table.Controls.Add(row2);
        return table;
    }

    /// <summary>
    /// 执行结果的html
    /// </summary>
    /// <returns></returns>
    protected override HtmlControl CreateExecResHtml()
    {
        HtmlTable table = new HtmlTable();
        table.Attributes["questionType"] = this.QuestionType;
        table.ID = this.QuestionID;
        HtmlTableRow row1 = new HtmlTableRow();
        HtmlTableCell cell1 = new HtmlTableCell();
        // ExecResult is HTML-encoded, so an answer such as "<b>x</b>" shows its tags as text
        // instead of being rendered.
        cell1.InnerHtml = this.QuestionSort + sortAccord + this.QuestionName + HttpUtility.HtmlEncode(this.ExecResult);
        row1.Controls.Add(cell1);
        table.Controls.Add(row1);

        return table;
    }
}
