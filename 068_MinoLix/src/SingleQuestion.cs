/*
 * Renders a single-choice question for each of the five modes that BaseQuestion.CreateHtml
 * dispatches to. Every mode writes a title of number, separator and HTML-encoded name, then one
 * row per QuestionDetail with a radio and an encoded "option:content" label. Radios are named
 * "radio_" plus the detail's QuestionID, so options sharing that ID form one browser radio group.
 * Answer mode alone is interactive: it adds a toggle header, weight attributes and an answer row
 * whose IDs derive from QuestionID. Check, exec and exec-result modes pre-select the option equal
 * to ExecResult and disable the radios.
 */
using System.Web;
using System.Web.UI.HtmlControls;

/// <summary>
/// 单选题
/// </summary>
public class SingleQuestion : BaseQuestion
{
    public SingleQuestion()
    { }

    protected override HtmlControl CreateBrowseHtml()
    {
        HtmlTable table = new HtmlTable();
        HtmlTableRow titleRow = new HtmlTableRow();
        HtmlTableCell titleCell = new HtmlTableCell();
        // QuestionSort and sortAccord are concatenated unencoded, so 3 and "、" give "3、". The name
        // is HTML-encoded because InnerHtml is written raw, and the trailing &nbsp; entities pad
        // the title.
        titleCell.InnerHtml = QuestionSort + sortAccord + HttpUtility.HtmlEncode(QuestionName) + "&nbsp;&nbsp;&nbsp;";
        titleRow.Controls.Add(titleCell);
        table.Controls.Add(titleRow);
        // Iterating ListQuestionDetail throws if it was never assigned, so the details must be set
        // before CreateHtml is called. An empty list yields a table with just the title row.
        foreach (QuestionDetail detail in ListQuestionDetail)
        {
            HtmlTableRow row = new HtmlTableRow();
            HtmlTableCell cell = new HtmlTableCell();
            HtmlInputRadioButton radio = new HtmlInputRadioButton();
            radio.Name = "radio_" + detail.QuestionID;
            radio.Value = detail.QuestionSelect;
            // Browse mode only displays the options, so each radio is disabled and none is
            // checked.
            radio.Disabled = true;
            HtmlGenericControl span = new HtmlGenericControl("span");
            span.InnerHtml = HttpUtility.HtmlEncode(detail.QuestionSelect) + ":" + HttpUtility.HtmlEncode(detail.SelectContent);
            cell.Controls.Add(radio);
            cell.Controls.Add(span);
            row.Controls.Add(cell);
            table.Controls.Add(row);
        }
        return table;
    }

    protected override HtmlControl CreateAnserHtml()
    {
        HtmlGenericControl container = new HtmlGenericControl();
        container.TagName = "div";
        HtmlGenericControl title = new HtmlGenericControl();
        title.TagName = "div";
        title.Attributes.Add("class", "emWidgetTitle EmTestClass");
        // The toggle button is raw markup that calls divToggleClick(this) in the browser, and it
        // is floated left of the title text.
        string toggleHtml = "<div class=\"ToggleBtn\" onclick=\"divToggleClick(this)\" style=\"float:left;\"></div>";
        title.InnerHtml = toggleHtml + QuestionSort + sortAccord + HttpUtility.HtmlEncode(QuestionName);
        container.Controls.Add(title);

        HtmlTable table = new HtmlTable();
        table.Attributes.Add("class", "EmTestTable");
        // The table's ID is the QuestionID, and questionType is exposed as an attribute so client
        // script can find the question and its kind.
        table.ID = QuestionID;
        table.Attributes["questionType"] = QuestionType;
        bool hasWeightCheck = false;
        foreach (QuestionDetail detail in ListQuestionDetail)
        {
            HtmlTableRow row = new HtmlTableRow();
            HtmlTableCell cell = new HtmlTableCell();
            HtmlInputRadioButton radio = new HtmlInputRadioButton();
            radio.Name = "radio_" + detail.QuestionID;
            radio.Value = detail.QuestionSelect;
            radio.Attributes["onclick"] = "selSingle(this)";
            // bool.ToString gives "True" or "False", so the checks attribute holds those
            // capitalised strings, unlike the lowercase "true"/"false" written to
            // ISCheckSingleType below.
            radio.Attributes["checks"] = detail.AuthorityCheck.ToString();
            // Only weighted options carry checkMin and checkMax, while checkDefault
            // (SelectPercent) is written for every option. One weighted option is enough to make
            // hasWeightCheck true for the whole question.
            if (detail.AuthorityCheck)
            {
                hasWeightCheck = true;
                radio.Attributes["checkMin"] = detail.CheckMin.ToString();
                radio.Attributes["checkMax"] = detail.CheckMax.ToString();
            }
            radio.Attributes["checkDefault"] = detail.SelectPercent.ToString();
            HtmlGenericControl span = new HtmlGenericControl("span");
            span.InnerHtml = HttpUtility.HtmlEncode(detail.QuestionSelect) + ":" + HttpUtility.HtmlEncode(detail.SelectContent);
            cell.Controls.Add(radio);
            cell.Controls.Add(span);
            row.Controls.Add(cell);
            table.Controls.Add(row);
        }

        HtmlTableRow answerRow = new HtmlTableRow();
        HtmlTableCell answerCell = new HtmlTableCell();
        // The answer row is attached first, and its cell is filled and added later. The row ends
        // up last in the table, after all option rows.
        table.Controls.Add(answerRow);
        answerCell.InnerHtml = "选题答案：";
        HtmlGenericControl answerSpan = new HtmlGenericControl("span");
        // span_ID shows the chosen answer in blue, with the hidden div_ID beside it. The check and
        // exec views use the same two IDs.
        answerSpan.ID = "span_" + QuestionID;
        answerSpan.Style["color"] = "blue";
        answerCell.Controls.Add(answerSpan);
        HtmlGenericControl answerDiv = new HtmlGenericControl("div");
        answerDiv.Style.Add("display", "none");
        answerDiv.ID = "div_" + QuestionID;
        answerCell.Controls.Add(answerDiv);
        // If any option is weighted, a hidden block div_ID_Fill is added. It holds a 40px text box
        // Input_ID_Fill for the question's weight, with IME input disabled and key-press and blur
        // handlers attached. For example, QuestionID Q7 gives div_Q7_Fill and Input_Q7_Fill.
        if (hasWeightCheck)
        {
            table.Attributes["ISCheckSingleType"] = "true";
            HtmlGenericControl fillDiv = new HtmlGenericControl("div");
            fillDiv.Style.Add("display", "none");
            fillDiv.ID = "div_" + QuestionID + "_Fill";
            HtmlGenericControl fillLabel = new HtmlGenericControl("span");
            fillLabel.InnerHtml = "请输入当前试题的比重：";
            fillDiv.Controls.Add(fillLabel);
            HtmlInputText fillInput = new HtmlInputText();
            fillInput.Style.Add("width", "40px");
            fillInput.Style.Add("height", "18px");
            fillInput.ID = "Input_" + QuestionID + "_Fill";
            fillInput.Style.Add("ime-mode", "disabled");
            fillInput.Attributes.Add("onkeypress", "WriteparseInt(event)");
            fillInput.Attributes.Add("onblur", "DoCheckInput(this)");
            fillDiv.Controls.Add(fillInput);
            answerCell.Controls.Add(fillDiv);
        }
        else
        {
            table.Attributes["ISCheckSingleType"] = "false";
        }
        answerRow.Controls.Add(answerCell);
        container.Controls.Add(table);
        return container;
    }

    protected override HtmlControl CreateCheckHtml()
    {
        HtmlTable table = new HtmlTable();
        table.ID = QuestionID;
        table.Attributes["questionType"] = QuestionType;
        HtmlTableRow titleRow = new HtmlTableRow();
        HtmlTableCell titleCell = new HtmlTableCell();
        titleCell.InnerHtml = QuestionSort + sortAccord + HttpUtility.HtmlEncode(QuestionName) + "&nbsp;&nbsp;&nbsp;";
        HtmlGenericControl resultSpan = new HtmlGenericControl("span");
        resultSpan.ID = "span_" + QuestionID;
        // InnerText HTML-encodes the stored result, so ExecResult is shown as plain text beside
        // the title.
        resultSpan.InnerText = ExecResult;
        titleCell.Controls.Add(resultSpan);
        HtmlGenericControl hiddenDiv = new HtmlGenericControl("div");
        hiddenDiv.Style.Add("display", "none");
        hiddenDiv.ID = "div_" + QuestionID;
        titleCell.Controls.Add(hiddenDiv);
        titleRow.Controls.Add(titleCell);
        table.Controls.Add(titleRow);
        string result = ExecResult;
        foreach (QuestionDetail detail in ListQuestionDetail)
        {
            HtmlTableRow row = new HtmlTableRow();
            HtmlTableCell cell = new HtmlTableCell();
            HtmlInputRadioButton radio = new HtmlInputRadioButton();
            radio.Name = "radio_" + detail.QuestionID;
            radio.Value = detail.QuestionSelect;
            radio.Attributes["onclick"] = "selSingle(this)";
            // The comparison is an exact, case-sensitive string match; if ExecResult matches no
            // QuestionSelect, no radio is checked.
            if (detail.QuestionSelect == result)
            {
                radio.Checked = true;
            }
            radio.Disabled = true;
            HtmlGenericControl span = new HtmlGenericControl("span");
            span.InnerHtml = HttpUtility.HtmlEncode(detail.QuestionSelect) + ":" + HttpUtility.HtmlEncode(detail.SelectContent);
            cell.Controls.Add(radio);
            cell.Controls.Add(span);
            row.Controls.Add(cell);
            table.Controls.Add(row);
        }
        return table;
    }

    /// <summary>
    /// Produces the same markup as CreateCheckHtml, keyed on the same IDs, for the exec-browse
    /// mode.
    /// </summary>
    protected override HtmlControl CreateExecHtml()
    {
        HtmlTable table = new HtmlTable();
        table.ID = QuestionID;
        table.Attributes["questionType"] = QuestionType;
        HtmlTableRow titleRow = new HtmlTableRow();
        HtmlTableCell titleCell = new HtmlTableCell();
        titleCell.InnerHtml = QuestionSort + sortAccord + HttpUtility.HtmlEncode(QuestionName) + "&nbsp;&nbsp;&nbsp;";
        HtmlGenericControl resultSpan = new HtmlGenericControl("span");
        resultSpan.ID = "span_" + QuestionID;
        resultSpan.InnerText = ExecResult;
        titleCell.Controls.Add(resultSpan);
        HtmlGenericControl hiddenDiv = new HtmlGenericControl("div");
        hiddenDiv.Style.Add("display", "none");
        hiddenDiv.ID = "div_" + QuestionID;
        titleCell.Controls.Add(hiddenDiv);
        titleRow.Controls.Add(titleCell);
        table.Controls.Add(titleRow);
        string result = ExecResult;
        foreach (QuestionDetail detail in ListQuestionDetail)
        {
            HtmlTableRow row = new HtmlTableRow();
            HtmlTableCell cell = new HtmlTableCell();
            HtmlInputRadioButton radio = new HtmlInputRadioButton();
            radio.Name = "radio_" + detail.QuestionID;
            radio.Value = detail.QuestionSelect;
            radio.Attributes["onclick"] = "selSingle(this)";
            if (detail.QuestionSelect == result)
            {
                radio.Checked = true;
            }
            radio.Disabled = true;
            HtmlGenericControl span = new HtmlGenericControl("span");
            span.InnerHtml = HttpUtility.HtmlEncode(detail.QuestionSelect) + ":" + HttpUtility.HtmlEncode(detail.SelectContent);
            cell.Controls.Add(radio);
            cell.Controls.Add(span);
            row.Controls.Add(cell);
            table.Controls.Add(row);
        }
        return table;
    }

    protected override HtmlControl CreateExecResHtml()
    {
        HtmlTable table = new HtmlTable();
        HtmlTableRow titleRow = new HtmlTableRow();
        HtmlTableCell titleCell = new HtmlTableCell();
        // Unlike the check and exec modes, the result is appended to the title as encoded text
        // with no span or hidden div. The table also has no ID or questionType attribute.
        titleCell.InnerHtml = QuestionSort + sortAccord + HttpUtility.HtmlEncode(QuestionName) + "&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(ExecResult);
        titleRow.Controls.Add(titleCell);
        table.Controls.Add(titleRow);
        foreach (QuestionDetail detail in ListQuestionDetail)
        {
            HtmlTableRow row = new HtmlTableRow();
            HtmlTableCell cell = new HtmlTableCell();
            HtmlInputRadioButton radio = new HtmlInputRadioButton();
            radio.Name = "radio_" + detail.QuestionID;
            radio.Value = detail.QuestionSelect;
            if (detail.QuestionSelect == ExecResult)
            {
                radio.Checked = true;
            }
            radio.Disabled = true;
            HtmlGenericControl span = new HtmlGenericControl("span");
            span.InnerHtml = HttpUtility.HtmlEncode(detail.QuestionSelect) + ":" + HttpUtility.HtmlEncode(detail.SelectContent);
            cell.Controls.Add(radio);
            cell.Controls.Add(span);
            row.Controls.Add(cell);
            table.Controls.Add(row);
        }
        return table;
    }
}
