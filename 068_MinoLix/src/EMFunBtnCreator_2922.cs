/*
 * Adds extra toolbar buttons for a record opened in Browse mode, appending each as an HTML table
 * cell to funBtn.StrAppend. Buttons appear only when the current DataSet has rows, the first row's
 * 责任人 equals the user id and ExecPopedom is set. The batch button also needs Add permission on
 * function 2932, and the completion button needs 完成标志 to be false.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MinoLix.Util.DS;
using MinoLix.EMData;
public class EMFunBtnCreator_2922 : EMCreateBtnBaseClass
{
    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        if (funBtn.OpenType == "Browse")
        {
            EMDataVinditionButtonCreator eMDataVinditionButtonCreator = new EMDataVinditionButtonCreator();
            eMDataVinditionButtonCreator.Language = funBtn.Language;

            DataSet ds = funBtn.CurrentDs;
            // Only the first row of the first table is examined, and the 责任人 value is compared to
            // UserId as text with exact, case-sensitive equality.
            if (!DataSetUtil.IsEmptyRows(ds) && ds.Tables[0].Rows[0]["责任人"].ToString() == funBtn.UserId&&funBtn.ExecPopedom && funBtn.OpenType == "Browse")
            {
                String strCs = " display:block; ";
                EMPopedomBiz popedomBiz = new EMPopedomBiz();
                Mirono.DEO.Typed.EntitySet<PopedomOperate> popedomList = new Mirono.DEO.Typed.EntitySet<PopedomOperate>(popedomBiz.GetPopedomData(funBtn.UserId, 2932));
                if (popedomList != null || popedomList.Items.Count > 0)
                {
                    PopedomOperate poOperate = popedomList.FindFirst("FunctionID", 2932);
                    if (poOperate != null && poOperate.Add)
                    {
                        funBtn.StrAppend.Append("<td>" + eMDataVinditionButtonCreator.EMCreateControls("180", "cmd_BatchBalancePlan", "EspeciallyButtonOnclick('302','批量结算安排')", strCs, "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                    }
                }
                // The DBNull check runs first, so a null flag adds no button. Otherwise
                // Boolean.Parse needs the text True or False in any letter case, and only False
                // adds the completion button.
                if ((ds.Tables[0].Rows[0]["完成标志"] != DBNull.Value) && !Boolean.Parse(ds.Tables[0].Rows[0]["完成标志"].ToString()))
                {
                    funBtn.StrAppend.Append("<td>" + eMDataVinditionButtonCreator.EMCreateControls("150000", "cmd_BatchWancheng", "EspeciallyButtonOnclick('302','完成')", strCs, "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                }
            }
        }
    }
}
