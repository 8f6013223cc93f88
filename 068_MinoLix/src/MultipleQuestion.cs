/*
 * Renders a multiple-choice question as HTML controls for the display modes that BaseQuestion asks
 * for. The browse view is read-only. The answer view has clickable checkboxes under a collapsible
 * title. The execution view, which check mode reuses, pre-ticks the options found in ExecResult.
 * The execution-result view appends the encoded result to the heading. Each view starts with a
 * heading row from QuestionSort, sortAccord and QuestionName, then adds one row per entry in
 * ListQuestionDetail, holding a checkbox valued with QuestionSelect and a span showing
 * "QuestionSelect:SelectContent".
 */
using System;
using System.Web.UI.HtmlControls;

public class MultipleQuestion : BaseQuestion
{

    public MultipleQuestion() { }

    /// <summary>
    /// 浏览界面
    /// </summary>
    /// <returns></returns>
    protected override HtmlControl CreateBrowseHtml()
    {
        HtmlTable tab = new HtmlTable();

        HtmlTableRow tr = new HtmlTableRow();
        HtmlTableCell td = new HtmlTableCell();
        td.InnerHtml = QuestionSort + sortAccord + QuestionName + "&nbsp;&nbsp;&nbsp;";
        tr.Controls.Add(td);
        tab.Controls.Add(tr);
        
        foreach (QuestionDetail info in ListQuestionDetail)
        {
            HtmlTableRow trDetail = new HtmlTableRow();
            HtmlTableCell tdDetail = new HtmlTableCell();

            HtmlInputCheckBox Hic = new HtmlInputCheckBox();
            // In browse mode each checkbox is named from its detail's QuestionID and disabled, so
            // it only shows the option.
            Hic.Name = "check_" + info.QuestionID;
            Hic.Value = info.QuestionSelect;
            Hic.Disabled = true;

            HtmlGenericControl inner = new HtmlGenericControl("span");

            inner.InnerHtml = info.QuestionSelect + ":" + info.SelectContent;

            tdDetail.Controls.Add(Hic);
            tdDetail.Controls.Add(inner);

            trDetail.Controls.Add(tdDetail);
            tab.Controls.Add(trDetail);
        }

        return tab;
    }
    /// <summary>
    /// 答题界面
    /// </summary>
    /// <returns></returns>
    protected override HtmlControl CreateAnserHtml()
    {
        HtmlGenericControl Week = new HtmlGenericControl();
        Week.TagName = "div";

        HtmlGenericControl WeekTitle = new HtmlGenericControl();
        WeekTitle.TagName = "div";
        
        WeekTitle.Attributes.Add("class", "emWidgetTitle EmTestClass" );
        // The title starts with a left-floated toggle button whose click calls the client function
        // divToggleClick, followed by the question name.
        string Ts = "<div class=\"ToggleBtn\" onclick=\"divToggleClick(this)\" style=\"float:left;\"></div>";

        WeekTitle.InnerHtml = Ts + QuestionName;
        Week.Controls.Add(WeekTitle);

        HtmlTable tab = new HtmlTable();
        tab.Attributes.Add("class", "EmTestTable");
        // The table carries the question's ID and type; the span and hidden div below reuse the
        // same ID with span_ and div_ prefixes.
        tab.ID = QuestionID;
        tab.Attributes["questionType"] = QuestionType;

        HtmlTableRow tr = new HtmlTableRow();
        HtmlTableCell td = new HtmlTableCell();
        td.InnerHtml = QuestionSort + sortAccord + QuestionName + "&nbsp;&nbsp;&nbsp;";
        tr.Controls.Add(td);

        HtmlGenericControl sp = new HtmlGenericControl("span");
        sp.ID = "span_" + QuestionID;
        sp.Style["color"] = "blue";
        // InnerText is encoded when rendered, unlike the InnerHtml used for the question name.
        sp.InnerText = ExecResult;
        td.Controls.Add(sp);

        HtmlGenericControl Div = new HtmlGenericControl("div");
        Div.ID = "div_" + QuestionID;
        Div.Style.Add("display", "none");
        td.Controls.Add(Div);

        tab.Controls.Add(tr);

        foreach (QuestionDetail info in ListQuestionDetail)
        {
            HtmlTableRow trDetail = new HtmlTableRow();
            HtmlTableCell tdDetail = new HtmlTableCell();

            HtmlInputCheckBox Hic = new HtmlInputCheckBox();
            // All options of one question share a chkName attribute of check_ plus the question ID
            // instead of a name, and each click calls selMultiple.
            Hic.Attributes["chkName"] = "check_" + QuestionID;
            Hic.Value = info.QuestionSelect;
            Hic.Attributes["onclick"] = "selMultiple(this)";

            HtmlGenericControl inner = new HtmlGenericControl("span");
            inner.InnerHtml = info.QuestionSelect + ":" + info.SelectContent;

            tdDetail.Controls.Add(Hic);
            tdDetail.Controls.Add(inner);

            trDetail.Controls.Add(tdDetail);
            tab.Controls.Add(trDetail);


        }

        Week.Controls.Add(tab);

        return Week;
    }
    /// <summary>
    /// Check mode shows the same disabled, pre-ticked view as execution mode.
    /// </summary>
    protected override HtmlControl CreateCheckHtml()
    {
        return CreateExecHtml();
    }

    protected override HtmlControl CreateExecHtml()
    {
        HtmlTable tab = new HtmlTable();
        tab.ID = QuestionID;
        tab.Attributes["questionType"] = QuestionType;
        HtmlTableRow tr = new HtmlTableRow();
        HtmlTableCell td = new HtmlTableCell();
        td.InnerHtml = QuestionSort + sortAccord + QuestionName + "&nbsp;&nbsp;&nbsp;";
        tr.Controls.Add(td);

        HtmlGenericControl sp = new HtmlGenericControl("span");
        sp.ID = "span_" + QuestionID;
        sp.InnerText = ExecResult;
        td.Controls.Add(sp);

        HtmlGenericControl Div = new HtmlGenericControl("div");
        Div.ID = "div_" + QuestionID;
        Div.Style.Add("display", "none");
        td.Controls.Add(Div);

        tab.Controls.Add(tr);
        string result = ExecResult;

        foreach (QuestionDetail info in ListQuestionDetail)
        {
            HtmlTableRow trDetail = new HtmlTableRow();
            HtmlTableCell tdDetail = new HtmlTableCell();

            HtmlInputCheckBox Hic = new HtmlInputCheckBox();
            Hic.Disabled = true;
            Hic.Attributes["chkName"] = "check_" + QuestionID;
            Hic.Value = info.QuestionSelect;
            Hic.Attributes["onclick"] = "selMultiple(this)";
            // An option is ticked when ExecResult contains its QuestionSelect as a substring, so
            // an ExecResult of "AC" ticks the options whose QuestionSelect is "A" or "C".
            if (result.Contains(info.QuestionSelect))
            {
                Hic.Checked = true;
            }
            Hic.Disabled = true;

            HtmlGenericControl inner = new HtmlGenericControl("span");
            inner.InnerHtml = info.QuestionSelect + ":" + info.SelectContent;

            tdDetail.Controls.Add(Hic);
            tdDetail.Controls.Add(inner);

            trDetail.Controls.Add(tdDetail);
            tab.Controls.Add(trDetail);


        }
        return tab;
    }

    protected override HtmlControl CreateExecResHtml()
    {
        HtmlTable tab = new HtmlTable();

        HtmlTableRow tr = new HtmlTableRow();
        HtmlTableCell td = new HtmlTableCell();
        // Only this view appends the recorded answer to the heading, HTML-encoded because the cell
        // is filled through InnerHtml.
        td.InnerHtml = QuestionSort + sortAccord + QuestionName + "&nbsp;&nbsp;&nbsp;" + System.Web.HttpUtility.HtmlEncode(ExecResult);
        tr.Controls.Add(td);
        tab.Controls.Add(tr);

        foreach (QuestionDetail info in ListQuestionDetail)
        {
            HtmlTableRow trDetail = new HtmlTableRow();
            HtmlTableCell tdDetail = new HtmlTableCell();

            HtmlInputCheckBox Hic = new HtmlInputCheckBox();
            // As in browse mode, the checkboxes are named from each detail's QuestionID and are
            // never ticked.
            Hic.Name = "check_" + info.QuestionID;
            Hic.Value = info.QuestionSelect;
            Hic.Disabled = true;

            HtmlGenericControl inner = new HtmlGenericControl("span");

            inner.InnerHtml = info.QuestionSelect + ":" + info.SelectContent;

            tdDetail.Controls.Add(Hic);
            tdDetail.Controls.Add(inner);

            trDetail.Controls.Add(tdDetail);
            tab.Controls.Add(trDetail);
        }

        return tab;
    }
}
