/*
 * Adds two Gantt chart buttons to a function toolbar, and only when the entry opens in Browse
 * mode. Any other open type appends nothing.
 */
using System;
using System.Linq;

using MinoLix.EMData;

public class EMFunBtnCreator_2646 : EMCreateBtnBaseClass
{
	public EMFunBtnCreator_2646() : base()
	{
        
	}

    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        if (funBtn.OpenType == "Browse")
        {
            EMLanguageManage lager = new EMLanguageManage(funBtn.Language, funBtn.EMLanguageOp);

            EMDataVinditionButtonCreator btnCreator = new EMDataVinditionButtonCreator();

            btnCreator.Language = funBtn.Language;

            //创建要定义的显示控件
            funBtn.StrAppend.Append("<td>" + btnCreator.EMCreateControls("计划执行对比甘特图", " 计划执行对比甘特图 ",
                    System.Guid.NewGuid().ToString(), "cmd_SLProjectGanttPage(true)", "",
                    "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");

            // Each button sits in its own table cell and gets a fresh GUID string as its third
            // argument. Both call cmd_SLProjectGanttPage, with true for the first button and false
            // for this one.
            funBtn.StrAppend.Append("<td>" + btnCreator.EMCreateControls("计划甘特图", " 计划甘特图 ",
                    System.Guid.NewGuid().ToString(), "cmd_SLProjectGanttPage(false)", "",
                    "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
        }
    }
}
