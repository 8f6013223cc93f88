/*
 * Adds Browse-mode buttons that depend on the first row of the current DataSet. When that row's
 * 责任人 equals the current user and ExecPopedom is set, a batch settlement button appears if
 * function 2931 grants the Add right, and a completion button appears if 完成标志 is false. A Gantt
 * chart button is added whenever the DataSet has rows, whatever the permissions.
 */
using System;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.EMData;
using Mirono.DEO.Typed;

/// <summary>
/// EMFunBtnCreator_2923 的摘要说明
/// </summary>
public class EMFunBtnCreator_2923 : EMCreateBtnBaseClass
{
    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn )
    {
        if (funBtn.OpenType == "Browse")
        {
            EMDataVinditionButtonCreator creator = new EMDataVinditionButtonCreator();
            //语言
            creator.Language = funBtn.Language;

            DataSet dsBrow = funBtn.CurrentDs;
            // With no rows there is no first row to inspect, so no button at all is produced.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsBrow))
            {
                #region 批量结算安排按钮
                if ((dsBrow.Tables[0].Rows[0]["责任人"].ToString() == funBtn.UserId && funBtn.ExecPopedom) && funBtn.OpenType == "Browse")
                {
                    string btnDisplayStyle = " display:block; ";
                    EntitySet<PopedomOperate> esPopedom = new EntitySet<PopedomOperate>(new EMPopedomBiz().GetPopedomData(funBtn.UserId, 2931));
                    if ((esPopedom != null || esPopedom.Items.Count > 0))
                    {
                        // The Add flag on the permission record for function 2931 decides whether
                        // the settlement button is shown.
                        PopedomOperate praPresentSchemaCDDbo = esPopedom.FindFirst("FunctionID", 2931);
                        if (praPresentSchemaCDDbo != null && praPresentSchemaCDDbo.Add == true)
                        {
                            funBtn.StrAppend.Append("<td>" + creator.EMCreateControls("180", "cmd_BatchBalancePlan", "EspeciallyButtonOnclick('302','批量结算安排')", btnDisplayStyle, "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                        }
                    }
                    //收付款计划标记为已完成
                    if (dsBrow.Tables[0].Rows[0]["完成标志"] != DBNull.Value && !bool.Parse(dsBrow.Tables[0].Rows[0]["完成标志"].ToString()))
                    {
                        // A DBNull completion flag suppresses the button; otherwise the text must
                        // parse as a boolean, and only false shows it.
                        funBtn.StrAppend.Append("<td>" + creator.EMCreateControls("150000", "cmd_BatchWancheng", "EspeciallyButtonOnclick('302','完成')", btnDisplayStyle, "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                    }
                }
                #endregion

                #region 甘特图按钮
                // Rendered outside the responsible-person block, so every user browsing a
                // non-empty record gets it.
                funBtn.StrAppend.Append("<td>" + creator.EMCreateControls("甘特图", "甘特图", System.Guid.NewGuid().ToString(), "cmd_SLProjectGanttPage()", "", "", funBtn.EMLanguageOp, "") + "</td>");
                #endregion 
            }
        }
    }
}
