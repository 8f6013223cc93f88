/*
 * Appends extra toolbar buttons to the shared StrAppend builder, each wrapped as a table cell, but
 * only when the user company code equals one fixed value. In Add or Edit mode it adds two buttons
 * that call client script functions. In Browse mode it adds a mark-as-printed button when the
 * first record is not yet flagged as printed and the user holds the configured print post.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;

/// <summary>
/// EBS生成编辑按钮
/// </summary>
public class EMFunBtnCreator_320 : EMCreateBtnBaseClass
{
    public EMFunBtnCreator_320()
        : base()
    {
    }
    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        // The builder takes its language from the entity before any control is created.
        EMDataVinditionButtonCreator buttonCreator = new EMDataVinditionButtonCreator();
        buttonCreator.Language = funBtn.Language;
        DataSet ds = funBtn.CurrentDs;
        if (EMCommonConst.UserCompanyCode == "BJJDYJS")
        {
            if (funBtn.OpenType == "Edit" || funBtn.OpenType == "Add")
            {
                funBtn.StrAppend.Append("<td>" + buttonCreator.EMCreateControls("签约课题到款百分比", "查看签约课题到款百分比", "cmd_GetKeTiPersent", "GetKeTiPersent()", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                funBtn.StrAppend.Append("<td>" + buttonCreator.EMCreateControls("出钱课题余额", "查看出钱课题余额", "cmd_GetKeTiPersent", "GetKeTiYuEr()", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
            }
            if (funBtn.OpenType == "Browse")
            {
                // A null print flag counts as not printed. An empty data set has no record
                // to mark, so it adds no button.
                bool IsPrinted = funBtn.CurrentDs.Tables[0].Rows.Count == 0 || ((funBtn.CurrentDs.Tables[0].Rows[0]["已打印标志"] == System.DBNull.Value) ? false : (Boolean)funBtn.CurrentDs.Tables[0].Rows[0]["已打印标志"]);
                if (!IsPrinted)
                {
                    var commonService = new MinoLix.Web.BLL.EMDataCommon.WebDALCommonService();
                    string postString = commonService.GetUserPostIDInfo(funBtn.UserId);
                    // Post IDs come back comma-separated, so "3,7" becomes ["3","7"]; a configured
                    // post of "7" then matches, but "37" does not.
                    List<string> posts = postString.Split(',').ToList<string>();
                    string applyPayPosts = commonService.GetApplyPayPrintPost();
                    if (posts.Contains(applyPayPosts) && !string.IsNullOrEmpty(applyPayPosts))
                    {
                        // The key field value is placed in single quotes inside the client call,
                        // so the script receives the current record's key.
                        funBtn.StrAppend.Append("<td>" + buttonCreator.EMCreateControls("标记已打印", "标记已打印", "cmd_SetPrintState", "SetPrintState('" + funBtn.StrKeyFieldValue + "')", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                    }
                    
                }

            }
        }
    }
}
