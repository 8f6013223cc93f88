/*
 * Adds one toolbar cell whose button calls the client function FillContractID4RJ with the draft
 * number from the first data row. The cell is added only when all of these hold: the row exists,
 * its owner field equals the current user, the user holds the function right, the page is opened
 * for browsing, the company code matches a fixed value, and the completion flag is present and
 * false.
 */
using MinoLix.DataBaseClient;
using MinoLix.EMData;
using MinoLix.Javascript;
using MinoLix.ToDoList.Bravolor;
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MinoLix.Core.AppControl
{
    /// <summary>
    ///  控制器
    /// </summary>
    public class EMFunBtnCreator_303 : EMCreateBtnBaseClass
    {
        public EMFunBtnCreator_303() : base() { }
        public override void ExecCreatorBtn(EMCreateBtnEntity funBtn) 
        {
            EMDataVinditionButtonCreator dataVBtn = new EMDataVinditionButtonCreator();
            dataVBtn.Language = funBtn.Language;
            DataSet curDs = funBtn.CurrentDs;
            // The conditions are checked left to right and stop at the first false one. The
            // empty-rows check therefore guards Rows[0], and the DBNull check guards bool.Parse,
            // which accepts only True/False text and throws on a value such as "1".
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(curDs) && curDs.Tables[0].Rows[0]["责任人"].ToString() == funBtn.UserId
                && funBtn.ExecPopedom && funBtn.OpenType == "Browse" && EMCommonConst.UserCompanyCode == "RMJYJC"
                && curDs.Tables[0].Rows[0]["完成标志"] != System.DBNull.Value && bool.Parse(curDs.Tables[0].Rows[0]["完成标志"].ToString()) == false)
            {//若登陆用户为当前人，并且功能权限存在，并且完成标志为未完成，并且当前为指定公司
                // The draft number is encoded for use inside a single-quoted JavaScript call, so a
                // quote character in it cannot break the generated script.
                funBtn.StrAppend.Append("<td>" + dataVBtn.EMCreateControls("填充编号到word", " 填充编号到word ", System.Guid.NewGuid().ToString(), "FillContractID4RJ('" + System.Web.HttpUtility.JavaScriptStringEncode(curDs.Tables[0].Rows[0]["合同草案编号"].ToString()) + "')", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
            }
        }
    }
}
