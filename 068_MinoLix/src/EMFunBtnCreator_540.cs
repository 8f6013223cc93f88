/*
 * Appends HTML table cells holding action buttons for training-plan module 540 to
 * funBtn.StrAppend. It does this only in Browse mode and reads only the first row of the current
 * DataSet. Nothing is added when that row's 完成标志 parses as true or when 责任人 differs from the
 * current user. Otherwise it always adds a reminder button and a generate-result button. It adds
 * an enable button when GetCheckProjectEnable returns false and a choose-reviewer button when 阅卷人
 * is empty. Button titles come from EMLanguageManage lookups keyed by number.
 */
using System;
using System.Linq;
using System.Data;

using MinoLix.Util;
using MinoLix.Util.DS;

    /// <summary>
    /// 功能模块按钮创建——员工培训需求计划 540
    /// </summary>
    public class EMFunBtnCreator_540 : EMCreateBtnBaseClass
    {
        public EMFunBtnCreator_540()
		{
        }
        public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
		{
            if (funBtn.OpenType == "Browse")
            {
                DataSet dsCurrent = funBtn.CurrentDs;
                if (DataSetUtil.IsEmptyRows(dsCurrent))
                {
                    return;
                }
                DataRow curDr = dsCurrent.Tables[0].Rows[0];
                bool flag = false;
                // TryParse leaves flag false when the text is not "True" or "False" in any case,
                // so a value such as "1" counts as unfinished and the buttons appear.
                bool.TryParse(curDr["完成标志"].ToString(), out flag);
                if (!flag)
                {
                    // This is an exact, case-sensitive string comparison against the user id.
                    if (curDr["责任人"].ToString() != funBtn.UserId)
                    {
                        return;
                    }
                    string msg;
                    EMDataVinditionButtonCreator creator = new EMDataVinditionButtonCreator();
                    creator.Language = funBtn.Language;
                    AccessROServer server = new AccessROServer();
                    string titile = "";
                    EMLanguageManage emLan = new EMLanguageManage(funBtn.Language, funBtn.EMLanguageOp);
                    //新建按钮
                    emLan.getLanguageref(9810019, ref titile, ref titile);
                    // The reminder button gets a fresh GUID as its id on each render and calls
                    // SendRemindMsg() on the client.
                    funBtn.StrAppend.Append("<td>" + creator.EMCreateControls(titile, titile, Guid.NewGuid().ToString(), "SendRemindMsg()", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");

                    if (!server.GetEvaluationPaperService().GetCheckProjectEnable(funBtn.StrKeyFieldValue, out msg))
                    {
                        string guid11 = Guid.NewGuid().ToString();
                        //启用评测项目
                        titile = "启用评测项目 ";
                        emLan.getLanguageref(9810020, ref titile, ref titile);
                        // The same generated id serves as the control id and as the argument to
                        // StartEvalProj, so the client handler is given the id of this button.
                        funBtn.StrAppend.Append("<td>" + creator.EMCreateControls(titile, titile, guid11, "StartEvalProj('" + guid11 + "')", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                    }
                    if (string.IsNullOrEmpty(curDr["阅卷人"].ToString()))
                    {
                        //选择阅卷人
                      titile = "选择阅卷人 ";
                        emLan.getLanguageref(9810021, ref titile, ref titile);
                        // Unlike the other buttons, this one has the fixed id "btnReview".
                        funBtn.StrAppend.Append("<td>" + creator.EMCreateControls(titile, titile, "btnReview", "ChooseReview()", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                    }
                    //生成评测结果
                    titile = "生成评测结果 ";
                    emLan.getLanguageref(9810022, ref titile, ref titile);
                    funBtn.StrAppend.Append("<td>" + creator.EMCreateControls(titile, titile, Guid.NewGuid().ToString(), "CreatEvalResult()", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                }
            
            }
		}
    }
