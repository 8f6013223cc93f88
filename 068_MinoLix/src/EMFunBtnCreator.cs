/*
 * Adds one extra button cell to the page's button markup when the first record belongs to the
 * current user and the page is opened as Browse with execute permission. The button's click
 * handler is passed 325.
 */
using System.Data;
using MinoLix.Util.DS;


public abstract class EMCreateBtnBaseClass
{
    public abstract void ExecCreatorBtn(EMCreateBtnEntity funBtn);
}

public class EMFunBtnCreator_325 : EMCreateBtnBaseClass
{
    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        DataSet dsCurrent = funBtn.CurrentDs;
        if (!DataSetUtil.IsEmptyRows(dsCurrent))
        {
            // Only the first row of the first table is checked. Matching either column against the
            // user id is enough.
            if (dsCurrent.Tables[0].Rows[0]["责任人"].ToString() == funBtn.UserId|| dsCurrent.Tables[0].Rows[0]["经手人编号"].ToString() == funBtn.UserId)
            {
                if (funBtn.ExecPopedom && funBtn.OpenType == "Browse")
                {
                    EMDataVinditionButtonCreator butCreator = new EMDataVinditionButtonCreator();
                    butCreator.Language = funBtn.Language;
                    string linkSite = " display:block; ";
                    // The cell is appended to the caller's shared StringBuilder, so it lands after
                    // whatever cells were already written there.
                    funBtn.StrAppend.Append("<td>" + butCreator.EMCreateControls("183", "cmd_AddContractMoney", "EspeciallyButtonOnclick('325','')", linkSite, "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                }
            }
        }
    }
}
