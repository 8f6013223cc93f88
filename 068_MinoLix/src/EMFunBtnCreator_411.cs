/*
 * Adds two Gantt-chart buttons to the function's toolbar HTML, but only when the page is opened in
 * Browse mode. EMDataVinditionButtonCreator builds each button with the same icon and a fresh GUID
 * as its ID, and each button is appended as its own <td> cell to funBtn.StrAppend. Both buttons
 * call the script cmd_SLProjectGanttPage, passing true for the plan-versus-execution comparison
 * and false for the plan alone.
 */
using System;
using System.Linq;
using MinoLix.Util;

public class EMFunBtnCreator_411:EMCreateBtnBaseClass
{
    public EMFunBtnCreator_411()
        : base()
    {
    }

    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        // Any other OpenType value, including null, appends nothing.
        if (funBtn.OpenType == "Browse")
        {
            EMLanguageManage lanMgr = new EMLanguageManage(funBtn.Language, funBtn.EMLanguageOp);
            EMDataVinditionButtonCreator btnCreator = new EMDataVinditionButtonCreator();
            btnCreator.Language = funBtn.Language;
            funBtn.StrAppend.Append("<td>" + btnCreator.EMCreateControls("计划执行对比甘特图",
                                                          " 计划执行对比甘特图 ",
                                                          Guid.NewGuid().ToString(),
                                                          "cmd_SLProjectGanttPage(true)", "",
                                                          "fjdocument.gif",
                                                          funBtn.EMLanguageOp, "") + "</td>");
            funBtn.StrAppend.Append("<td>" + btnCreator.EMCreateControls("计划甘特图",
                                                          " 计划甘特图 ",
                                                          Guid.NewGuid().ToString(),
                                                          "cmd_SLProjectGanttPage(false)", "",
                                                          "fjdocument.gif",
                                                          funBtn.EMLanguageOp, "") + "</td>");
        }
    }
}
