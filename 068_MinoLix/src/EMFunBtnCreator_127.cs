/*
 * Adds the 配置工作流程 button only when the current DataSet has rows, the page opens in Browse mode,
 * and the workflow type is 半固定自由流. The button calls SetFreePostLimit with the first row's 岗位编号.
 */
using System.Linq;
using System.Data;

using MinoLix.DataBaseClient;
using MinoLix.DA;
using MilaVan;
using MinoLix.Util.Str;
using MinoLix.Util.DS;

/// <summary>
/// 创建FunCode=127（子岗指定）的按钮
/// </summary>
public class EMFunBtnCreator_127 : EMCreateBtnBaseClass
{
    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        EMDataVinditionButtonCreator btnCreator = new EMDataVinditionButtonCreator();
        btnCreator.Language = funBtn.Language;

        DataSet ds = funBtn.CurrentDs;
        if (!DataSetUtil.IsNullOrEmpty(ds) && !DataSetUtil.IsEmptyRows(ds) && funBtn.OpenType == "Browse")
        {
            if (EMCommonConst.WorkFlowType == "半固定自由流")
            {
                string postcode = ds.Tables[0].Rows[0]["岗位编号"].ToString();

                // The post code is wrapped in single quotes inside the script call, and the button
                // is appended as one table cell.
                funBtn.StrAppend.Append("<td>" + btnCreator.EMCreateControls("配置工作流程", "配置工作流程", "cmd_SetFreePostLimit", "SetFreePostLimit('" + postcode + "')", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
            }
        }
    }
}
