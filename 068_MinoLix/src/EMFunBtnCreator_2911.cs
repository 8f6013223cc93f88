/*
 * Appends one table cell to the caller's StrAppend buffer holding a button built by
 * EMDataVinditionButtonCreator, whose click calls the client function cmd_OpenMaxProjectNum().
 */
using System;

/// <summary>
/// EMFunBtnCreator_2911 的摘要说明
/// </summary>
public class EMFunBtnCreator_2911 : EMCreateBtnBaseClass
{
	public EMFunBtnCreator_2911()
	{
	}

    //重写父类中的创建控件的方法
    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        string btnCaption = "查看最大流水号";
        EMDataVinditionButtonCreator btnCreator = new EMDataVinditionButtonCreator();
        btnCreator.Language = funBtn.Language;
        string btnStyle = " display:block; ";
        // A new Guid per call gives each emitted button its own id.
        funBtn.StrAppend.Append("<td>" + btnCreator.EMCreateControls(btnCaption, btnCaption, System.Guid.NewGuid().ToString(), "cmd_OpenMaxProjectNum()", btnStyle, "", funBtn.EMLanguageOp, "") + "</td>");

    }
}
