/*
 * Adds a button for viewing answer results to the function toolbar, but only when the page is
 * opened in Browse mode. The caption is localized through EMLanguageManage, and the control is
 * appended as one table cell to the shared StrAppend builder.
 */
using System;
using System.Linq;
using System.Web;
using MinoLix.Util.Str;

/// <summary>
/// 查看答题结果按钮创建器
/// </summary>
public class EMFunBtnCreator_548 : EMCreateBtnBaseClass
{
	public EMFunBtnCreator_548()
	{
	}

   public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
   {
       if (funBtn.OpenType == "Browse")
       {
           EMLanguageManage emLangM = new EMLanguageManage(funBtn.Language, funBtn.EMLanguageOp);
           EMDataVinditionButtonCreator emBtnCrea = new EMDataVinditionButtonCreator();
           emBtnCrea.Language = funBtn.Language;
           string strI = "查看答题结果 ";
           emLangM.getLanguageref(9810135, ref strI, ref strI);
           funBtn.StrAppend.Append("<td>" + emBtnCrea.EMCreateControls(strI, "查看答题结果", Guid.NewGuid().ToString(), "cmd_BrowseComposePaperResult()", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
       }
   }
}
