/*
 * Builds buttons in two independent phases. In Edit mode, and only for one hard-coded company
 * code, it fetches import configuration through GetCiteDataInfo and adds an import button for each
 * flagged row. Then, in Browse mode with a non-empty current DataSet, it adds a batch settlement
 * button when function 309 grants Add, and a completion button when the first row's 责任人 is the
 * current user, ExecPopedom is set, and 完成标志 is false. btnDisplayStyle starts hidden and is set to
 * block before each Browse button is appended.
 */
using System;
using System.Data;
using MinoLix.EMData;
using Mirono.DEO.Typed;

/// <summary>
/// EMFunBtnCreator_302 的摘要说明
/// </summary>
public class EMFunBtnCreator_302 : EMCreateBtnBaseClass
{
    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        EMDataVinditionButtonCreator creator = new EMDataVinditionButtonCreator();
        //语言
        creator.Language = funBtn.Language;
        // Hidden by default; the import buttons receive "" as their style, so they never use this
        // value.
        string btnDisplayStyle = @" display:none; ";

        #region 导入历史数据按钮
        if (funBtn.OpenType == "Edit" && EMCommonConst.UserCompanyCode == "TALVIVIO")
        {
            // Import configuration is always requested for function 302, whatever record is open.
            DataSet dtTempCiteDataInfo = GetCiteDataInfo(302, funBtn.Language, funBtn.UserId);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dtTempCiteDataInfo))
            {
                foreach (DataRow dr in dtTempCiteDataInfo.Tables[0].Rows)
                {
                    // The cast requires a boolean column; a DBNull value skips the row.
                    if (dr["AllowCreateImportBtn"] != DBNull.Value && (bool)dr["AllowCreateImportBtn"] == true)
                    {
                        string btnCation = dr["buttonCation"].ToString();

                        // The caption serves as both label arguments, and the row's 引用单据功能编号 is
                        // quoted into the script call, so an apostrophe in it would break the
                        // script.
                        funBtn.StrAppend.Append("<td>" + creator.EMCreateControls(btnCation, btnCation, Guid.NewGuid().ToString(), "ImportHistoryDataBtn('" + dr["引用单据功能编号"].ToString() + "')", "", "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                    }
                }
            }
        }

        #endregion

        DataSet dsBrow = funBtn.CurrentDs;
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsBrow))
        {
            #region 批量结算安排、批量完成按钮
            if (funBtn.OpenType == "Browse")
            {
                // Unlike the completion button, this check does not require the user to be the
                // responsible person.
                EntitySet<PopedomOperate> esPopedom = new EntitySet<PopedomOperate>(new EMPopedomBiz().GetPopedomData(funBtn.UserId, 309));
                if ((esPopedom != null || esPopedom.Items.Count > 0))
                {
                    PopedomOperate praPresentSchemaCDDbo = esPopedom.FindFirst("FunctionID", 309);
                    if (praPresentSchemaCDDbo != null && praPresentSchemaCDDbo.Add == true)
                    {
                        btnDisplayStyle = "display:block;";
                        funBtn.StrAppend.Append("<td>" + creator.EMCreateControls("180", "cmd_BatchBalancePlan", "EspeciallyButtonOnclick('302','批量结算安排')", btnDisplayStyle, "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                    }
                }
            }
            // Only the first row is inspected, even when the DataSet holds several records.
            if ((dsBrow.Tables[0].Rows[0]["责任人"].ToString() == funBtn.UserId && funBtn.ExecPopedom) && funBtn.OpenType == "Browse")
            {
                btnDisplayStyle = " display:block; ";
                if (dsBrow.Tables[0].Rows[0]["完成标志"] != DBNull.Value && !bool.Parse(dsBrow.Tables[0].Rows[0]["完成标志"].ToString()))
                {
                    funBtn.StrAppend.Append("<td>" + creator.EMCreateControls("150000", "cmd_BatchWancheng", "EspeciallyButtonOnclick('302','完成')", btnDisplayStyle, "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
                }
            }
            #endregion
        }
    }
    #region 获取导入历史数据按钮

    /// <summary>
    /// Asks the remote import-history service for function funCode's configuration and, when the
    /// call returns true, parses the XML key value into a DataSet. When it returns false, the
    /// result is an empty DataSet with no tables, and the title output is ignored.
    /// </summary>
    private DataSet GetCiteDataInfo(int funCode, string Language, string UserID)
    {
        DataSet dsBusi = new DataSet();

        AccessROServer accessROServer = new AccessROServer();
        string strkeyValue;
        string strTitle;
        if (accessROServer.GetImportHistoryDataService().GetDataItem(funCode, Language, UserID, out strkeyValue, out strTitle) == true)
        {
            dsBusi = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strkeyValue);
        }
        return dsBusi;
    }
    #endregion
}
