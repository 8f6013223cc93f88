/*
 * In Browse mode only, appends two table cells with Gantt chart buttons to funBtn.StrAppend; any
 * other open type adds nothing.
 */
using System;

/// <summary>
/// EMFunBtnCreator_2645 的摘要说明
/// </summary>
public class EMFunBtnCreator_2645 : EMCreateBtnBaseClass
{
    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {

        if (funBtn.OpenType == "Browse")
        {
            EMLanguageManage languageManager = new EMLanguageManage(funBtn.Language, funBtn.EMLanguageOp);
            EMDataVinditionButtonCreator creator = new EMDataVinditionButtonCreator();
            //语言
            creator.Language = funBtn.Language;


            #region 屏顶上显示按钮

            // Each button gets a fresh GUID as its id, so repeated rendering never reuses an id.
            // The two buttons differ only in the true/false argument passed to the client-side
            // page script.
            funBtn.StrAppend.Append("<td>" + creator.
              EMCreateControls("计划执行对比甘特图", " 计划执行对比甘特图 ", System.Guid.NewGuid().ToString(),
              "cmd_SLProjectGanttPage(true)", "", "fjdocument.gif", funBtn.EMLanguageOp, "")
              + "</td>");

            funBtn.StrAppend.Append("<td>" + creator.
            EMCreateControls("计划甘特图", " 计划甘特图 ", System.Guid.NewGuid().ToString(),
            "cmd_SLProjectGanttPage(false)", "", "fjdocument.gif", funBtn.EMLanguageOp, "")
            + "</td>");
            #endregion
        }
    }
}
