/*
 * Produces the operation controls for a data module page: toolbar buttons as HTML strings, a
 * DevExpress menu, and a right-click context menu attached to a container element. Each method
 * decides which commands to offer from the module's ExecuteMode text and the user's PopedomOperate
 * permission flags. Each method gets captions and tooltips from an EMLanguageManage built over the
 * supplied language set, using a numeric text id per command. Buttons and menu entries carry
 * client-side script calls or command names, so the hosting page's script must define the
 * functions they reference. The methods keep no shared state and build each result from their
 * arguments alone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using MinoLix.EMControl;
using MinoLix.EMData;
using DevExpress.Web;
using Mirono.DEO.Typed;
using System.Web.UI.HtmlControls;
using MinoLix.DynamicEntity.EMDataSetBase;
using Mirono.DEO;

/// <summary>
/// EMDController 的摘要说明
/// </summary>
public class EMDController
{
    public EMDController()
    {
    }

    #region Operator

    /// <summary>
    /// Returns the concatenated HTML of 65x30 buttons. Add, edit, supplement and delete appear only
    /// for "录入数据" modules or for "管理中心" modules with a positive InputFunctionID, each gated by its
    /// own permission flag. Browse needs the Browse flag and one of three modes, and the
    /// grid-layout button is always appended. module and PopedomOp are dereferenced without a null
    /// check.
    /// </summary>
    public string CreateDetailButton(string sLanguage, EntitySet<EMUILanguage> LanguageEntitySet, PopedomOperate PopedomOp, SysModuleList module)
    {
        String style = "em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only";

        int ButtonWidth = 65;
        int ButtonHeight = 30;
        StringBuilder sButtons = new StringBuilder();

        EMLanguageManage LangManage = new EMLanguageManage(sLanguage, LanguageEntitySet);

        string sFunctionTitle = "";
        string sTitle = "";

        if (module.ExecuteMode == "录入数据"
                || (module.ExecuteMode == "管理中心" && module.InputFunctionID > 0))
        {
            if (PopedomOp.Add)
            {
                sFunctionTitle = "增加";
                // getLanguage fills both the caption and the tooltip from text id 102 in the
                // current language; these two values become the button's text and hint.
                LangManage.getLanguage(102, out sFunctionTitle, out sTitle);
                sButtons.Append(EMButtonCreator.CreateButton("cmdAddData", sFunctionTitle, sTitle, ButtonWidth, ButtonHeight, "", "cmd_AddData()", style, false, "btnadd"));
            }
            if (PopedomOp.Modify)
            {
                sFunctionTitle = "修改";
                LangManage.getLanguage(104, out sFunctionTitle, out sTitle);
                sButtons.Append(EMButtonCreator.CreateButton("cmdEditData", sFunctionTitle, sTitle, ButtonWidth, ButtonHeight, "", "cmd_ModifyData()", style, false, "btnedit"));
            }

            if (PopedomOp.Complement)
            {
                sFunctionTitle = "补充";
                LangManage.getLanguage(122, out sFunctionTitle, out sTitle);
                sButtons.Append(EMButtonCreator.CreateButton("cmdSupplyData", sFunctionTitle, sTitle, ButtonWidth, ButtonHeight, "", "cmd_SupplyData()", style, false, "btnsuplly"));
            }

            if (PopedomOp.Delete)
            {
                sFunctionTitle = "删除";
                LangManage.getLanguage(106, out sFunctionTitle, out sTitle);
                sButtons.Append(EMButtonCreator.CreateButton("cmdDelData", sFunctionTitle, sTitle, ButtonWidth, ButtonHeight, "", "cmd_DeleteData()", style, false, "btndel"));
            }
        }
        // Browse is checked separately from the block above, so it can appear for "协同功能" modules
        // that get no editing buttons.
        if (PopedomOp.Browse)
        {
            if (module.ExecuteMode == "录入数据"
                || module.ExecuteMode == "管理中心"
                || module.ExecuteMode == "协同功能")
            {
                sFunctionTitle = "浏览";
                LangManage.getLanguage(105, out sFunctionTitle, out sTitle);
                sButtons.Append(EMButtonCreator.CreateButton("cmdBrowseData",  //按钮ID
                    sFunctionTitle,           //按钮文字
                    sTitle,                   //提示信息
                    ButtonWidth,              //按钮宽度
                    ButtonHeight,             //按钮高度
                    "",                         //按钮图片
                    "cmd_BrowseData()",       //事件
                    style, false, "btnbrowse"));
            }
        }

        // Added regardless of mode or permissions; it calls cmd_gridOutLoay with 'save'.
        sFunctionTitle = "定格";
        LangManage.getLanguage(1002602, out sFunctionTitle, out sTitle);
        sButtons.Append(EMButtonCreator.CreateButton("cmdgridLayout",  //按钮ID
                    sFunctionTitle,           //按钮文字
                    sTitle,                   //提示信息
                    ButtonWidth,              //按钮宽度
                    ButtonHeight,             //按钮高度
                    "",                         //按钮图片
                    "cmd_gridOutLoay('save')",       //事件
                    style, false, "dg"));

        return sButtons.ToString();

    }

    /// <summary>
    /// 报表的
    /// </summary>
    public static string CreateChartBtn(int funId)
    {
        return "";
    }

    /// <summary>
    /// Static variant that wraps 65x25 buttons in a single table cell. Module-dependent buttons are
    /// skipped entirely when module is null or its Signory is "dependency". The resulting order is
    /// add, edit, supplement, browse, delete, then export last.
    /// </summary>
    public static string CreateButton(string sLanguage, EntitySet<EMUILanguage> LanguageEntitySet, PopedomOperate PopedomOp, SysModuleList module)
    {

        String style = "btn";

        int ButtonWidth = 65;
        int ButtonHeight = 25;

        StringBuilder sButtons = new StringBuilder();

        sButtons.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\"><tr><td>");

        //Button create section.
        EMLanguageManage LangManage = new EMLanguageManage(sLanguage, LanguageEntitySet);
        string sFunctionTitle = "";
        string sTitle = "";

        if (module != null)
        {
            // A null Signory counts as empty and does not block the buttons, and ToLower makes any
            // casing of "dependency" match.
            var signCode = module.Signory == null ? "" : module.Signory.ToLower();
            if (signCode != "dependency")
            {
                if (module.ExecuteMode == "录入数据"
                    || (module.ExecuteMode == "管理中心" && module.InputFunctionID > 0))
                {
                    if (PopedomOp.Add)
                    {
                        LangManage.getLanguage(102, out sFunctionTitle, out sTitle);
                        sButtons.Append(EMButtonCreator.CreateButton("cmdAddData",  //按钮ID
                            sFunctionTitle,           //按钮文字
                            sTitle,                   //提示信息
                            ButtonWidth,              //按钮宽度
                            ButtonHeight,             //按钮高度
                            "",                         //按钮图片
                            "cmd_AddData()",       //事件
                            style, false, "btnadd"));
                    }
                    if (PopedomOp.Modify)
                    {
                        LangManage.getLanguage(104, out sFunctionTitle, out sTitle);
                        sButtons.Append(EMButtonCreator.CreateButton("cmdEditData",  //按钮ID
                            sFunctionTitle,           //按钮文字
                            sTitle,                   //提示信息
                            ButtonWidth,              //按钮宽度
                            ButtonHeight,             //按钮高度
                            "",                         //按钮图片
                            "cmd_ModifyData()",       //事件
                            style, false, "btnedit"));
                    }
                    if (PopedomOp.Complement)
                    {
                        LangManage.getLanguage(122, out sFunctionTitle, out sTitle);
                        sButtons.Append(EMButtonCreator.CreateButton("cmdSupplyData",  //按钮ID
                            sFunctionTitle,           //按钮文字
                            sTitle,                   //提示信息
                            ButtonWidth,              //按钮宽度
                            ButtonHeight,             //按钮高度
                            "",                         //按钮图片
                            "cmd_SupplyData()",       //事件
                            style, false, "btnsuplly"));
                    }
                }
                if (PopedomOp.Browse)
                {
                    if (module.ExecuteMode == "录入数据"
                        || module.ExecuteMode == "管理中心"
                        || module.ExecuteMode == "协同功能")
                    {
                        LangManage.getLanguage(105, out sFunctionTitle, out sTitle);
                        sButtons.Append(EMButtonCreator.CreateButton("cmdBrowseData",  //按钮ID
                            sFunctionTitle,           //按钮文字
                            sTitle,                   //提示信息
                            ButtonWidth,              //按钮宽度
                            ButtonHeight,             //按钮高度
                            "",                         //按钮图片
                            "cmd_BrowseData()",       //事件
                            style, false, "btnbrowse"));
                    }
                }
                // Delete uses the same mode test as add, but it is emitted after browse, which
                // fixes its place at the end of the module buttons.
                if (module.ExecuteMode == "录入数据"
                || (module.ExecuteMode == "管理中心" && module.InputFunctionID > 0))
                {
                    if (PopedomOp.Delete)
                    {
                        LangManage.getLanguage(106, out sFunctionTitle, out sTitle);
                        sButtons.Append(EMButtonCreator.CreateButton("cmdDelData",  //按钮ID
                            sFunctionTitle,           //按钮文字
                            sTitle,                   //提示信息
                            ButtonWidth,              //按钮宽度
                            ButtonHeight,             //按钮高度
                            "",                         //按钮图片
                            "cmd_DeleteData()",       //事件
                            style, false, "btndel"));
                    }
                }
            }
        }


        LangManage.getLanguage(272, out sFunctionTitle, out sTitle);
        // One export button stands for three permissions: it shows if the user may output,
        // summarize or output files. PopedomOp is read here even when module is null, so it must
        // not be null.
        if (PopedomOp.Output || PopedomOp.Sum || PopedomOp.OutputFile)
        {
            LangManage.getLanguage(120, out sFunctionTitle, out sTitle);
            sButtons.Append(EMButtonCreator.CreateButton(
                "cmdExportData",  //按钮ID
                sFunctionTitle,           //按钮文字
                sTitle,                   //提示信息
                ButtonWidth,              //按钮宽度
                ButtonHeight,             //按钮高度
                "",                         //按钮图片
                "cmd_Export(event)",       //事件
                style, false, "btnprint"));
        }

        sButtons.Append("</td>");

        sButtons.Append("</tr></table>");
        return sButtons.ToString();
    }

    /// <summary>
    /// Fills the passed menu in place and returns the same instance. Top-level items are appended
    /// in the order add, browse, export, and i holds the index of the next top-level item so that
    /// Items[i] reaches the one just added. This only lines up when the menu arrives with no items.
    /// Example: with Add and Modify allowed, add sits at index 0 and i becomes 1. Browse is then
    /// added at 1 and gets the edit sub-item, i becomes 2, and export, if permitted, is Items[2].
    /// </summary>
    public static ASPxMenu CreateButtonMenu(ASPxMenu Operatormenu, string sLanguage, EntitySet<EMUILanguage> LanguageEntitySet, PopedomOperate PopedomOp, SysModuleList module, HttpApplicationState application)
    {
        Operatormenu.Height = 30;
        // Item clicks are routed to the page function OperatorMenuItemClick. The second argument
        // of each Items.Add call below is the item name that identifies the command.
        Operatormenu.ClientSideEvents.ItemClick = "function(s, e) {OperatorMenuItemClick(s,e);}";
        Operatormenu.HorizontalPopOutImage.Height = System.Web.UI.WebControls.Unit.Parse("7px");
        Operatormenu.HorizontalPopOutImage.Width = System.Web.UI.WebControls.Unit.Parse("7px");
        EMLanguageManage LangManage = new EMLanguageManage(sLanguage, LanguageEntitySet);
        string sFunctionTitle = "";
        string sTitle = "";
        int i = 0;

        if (module != null)
        {
            var signCode = module.Signory == null ? "" : module.Signory.ToLower();
            if (signCode != "dependency")
            {
                if (module.ExecuteMode == "录入数据"
                    || (module.ExecuteMode == "管理中心" && module.InputFunctionID > 0))
                {
                    // Function 548 never gets the add item, and further down it gets a browse item
                    // without sub-items.
                    if (module.FunctionID != 548 && PopedomOp.Add)
                    {
                        LangManage.getLanguage(102, out sFunctionTitle, out sTitle);
                        Operatormenu.Items.Add(sFunctionTitle.Trim(), "add");
                        i++;
                    }
                }

                // Because && binds tighter than ||, this reads as: mode "录入数据", or mode "管理中心"
                // with a positive InputFunctionID, or mode "协同功能".
                if (module.ExecuteMode == "录入数据"
                    || (module.ExecuteMode == "管理中心" && module.InputFunctionID > 0 || module.ExecuteMode == "协同功能"))
                {
                    // Browse is the parent entry and appears if the user holds any of browse,
                    // modify, supplement or delete. The sub-items then each need their own flag.
                    if (PopedomOp.Browse || PopedomOp.Modify || PopedomOp.Complement || PopedomOp.Delete)
                    {
                        LangManage.getLanguage(639, out sFunctionTitle, out sTitle);
                        Operatormenu.Items.Add(sFunctionTitle, "browse");
                        // In "协同功能" mode, and for function 548, browse stays a plain item with no
                        // drop-down and no sub-items.
                        if (module.ExecuteMode != "协同功能" && module.FunctionID != 548)
                        {
                            Operatormenu.Items[i].DropDownMode = true;
                            if (PopedomOp.Modify)
                            {
                                LangManage.getLanguage(104, out sFunctionTitle, out sTitle);
                                Operatormenu.Items[i].Items.Add(sFunctionTitle.Trim(), "edit");

                                var ver = MinoLix.Translate.TranslateVer.GetCurrentTranslateVer();
                                // The extra "WFEdit" item comes with any Modify permission except
                                // under the EMV10BSCoopNoWFandFAC translate version. Its caption
                                // is a fixed literal, not looked up in the language set.
                                if (ver != MinoLix.Translate.TranslateVer.EMTranslateVer.EMV10BSCoopNoWFandFAC)
                                {
                                    Operatormenu.Items[i].Items.Add("终审后修改", "WFEdit");
                                }
                            }



                            if (PopedomOp.Complement)
                            {
                                LangManage.getLanguage(122, out sFunctionTitle, out sTitle);
                                Operatormenu.Items[i].Items.Add(sFunctionTitle.Trim(), "supply");
                            }
                            if (PopedomOp.Delete)
                            {
                                LangManage.getLanguage(106, out sFunctionTitle, out sTitle);
                                Operatormenu.Items[i].Items.Add(sFunctionTitle.Trim(), "del");
                            }
                        }
                        i++;
                    }
                }
            }
        }


        if (PopedomOp.Output || PopedomOp.Sum || PopedomOp.OutputFile)
        {
            LangManage.getLanguage(120, out sFunctionTitle, out sTitle);
            Operatormenu.Items.Add(sFunctionTitle.Trim(), "export");
            // i counts add and browse only when they were actually added, so export lands at the
            // right index; for example, i is 0 when neither was added.
            Operatormenu.Items[i].DropDownMode = true;
            string sFunctionFile = "分组汇总";
            // The same variable receives both out values, so whichever value getLanguage writes
            // last becomes the group-summary caption.
            LangManage.getLanguage(1500, out sFunctionFile, out sFunctionFile);
            string sFunctionTitle2 = "交叉汇总";
            LangManage.getLanguage(1501, out sFunctionTitle2, out sFunctionTitle2);
            if (PopedomOp.Sum)
            {

                Operatormenu.Items[i].Items.Add(sFunctionFile, "groupsub");
            }
            // FunDisabled is an application-wide list of captions to hide, and a missing list
            // hides nothing. It is matched against the translated cross-summary caption, so its
            // entries must match the text in the active language.
            var lstCtrolConfig = application.Get("FunDisabled") as List<string>;
            if (lstCtrolConfig == null || !lstCtrolConfig.Contains(sFunctionTitle2))
            {
                // Cross summary needs no Sum flag; anyone who reached the export block gets it
                // unless it is listed in FunDisabled.
                Operatormenu.Items[i].Items.Add(sFunctionTitle2, "acrosssub");
            }
            if (PopedomOp.OutputFile)
            {
                sFunctionFile = "输出报表";
                LangManage.getLanguage(9810059, out sFunctionFile, out sFunctionFile);

                Operatormenu.Items[i].Items.Add(sFunctionFile, "Report");
                // The same cross-summary check also decides the "输出文件" item, while the two Excel
                // items depend only on OutputFile.
                if (lstCtrolConfig == null || !lstCtrolConfig.Contains(sFunctionTitle2))
                {


                    Operatormenu.Items[i].Items.Add("输出文件", "export");
                }
                Operatormenu.Items[i].Items.Add("输出Excel", "GroupResponse");
                Operatormenu.Items[i].Items.Add("输出明细Excel", "DetailGroupResponse");
            }

        }


        return Operatormenu;
    }
    #endregion


    #region 上下文菜单
    /// <summary>
    /// Builds the grid's right-click menu and appends it to oDiv's controls. Permissions come from
    /// the Popedom entry whose FunctionID equals funId, not from ModuleList. If no entry is found,
    /// or the module is 548, only refresh and the optional grid items appear. The add, edit,
    /// supplement, browse and delete items use the same mode test as the toolbar buttons.
    /// </summary>
    public void LoadDetailContextMenuList(EntitySet<PopedomOperate> Popedom, HtmlGenericControl oDiv, bool IsFreeGridCol, SysModuleList ModuleList, string sLanguage, EntitySet<EMUILanguage> LanguageEntitySet, int funId)
    {
        EMLanguageManage LangManage = new EMLanguageManage(sLanguage, LanguageEntitySet);

        EmContextMenu ecm = new EmContextMenu("gridcontextMenu");

        PopedomOperate curPopedom = Popedom.FindFirst("FunctionID", funId);
        string curTitle = "";
        if (ModuleList.ExecuteMode == "录入数据"
                        || (ModuleList.ExecuteMode == "管理中心" && ModuleList.InputFunctionID > 0))
        {
            if (curPopedom != null && ModuleList.FunctionID != 548)
            {
                if (curPopedom.Add)
                {
                    curTitle = "增加";
                    LangManage.getLanguage(102, out curTitle, out curTitle);
                    // The first argument stays the fixed Chinese label, while the second is the
                    // translated caption shown to the user.
                    ecm.addSubMenu("增加", curTitle, "add", "onclick", "cmd_AddData()", false);
                }
                if (curPopedom.Modify)
                {
                    curTitle = "修改";
                    LangManage.getLanguage(104, out curTitle, out curTitle);
                    ecm.addSubMenu("修改", curTitle, "edit", "onclick", "cmd_ModifyData()", false);
                }
                if (curPopedom.Complement)
                {
                    curTitle = "补充";
                    LangManage.getLanguage(122, out curTitle, out curTitle);
                    ecm.addSubMenu("补充", curTitle, "edit", "onclick", "cmd_SupplyData()", false);
                }
                if (curPopedom.Browse)
                {
                    curTitle = "浏览";
                    LangManage.getLanguage(105, out curTitle, out curTitle);
                    ecm.addSubMenu("浏览", curTitle, "browse", "onclick", "cmd_BrowseData()", false);
                }
                if (curPopedom.Delete)
                {
                    curTitle = "删除";
                    LangManage.getLanguage(106, out curTitle, out curTitle);
                    ecm.addSubMenu("删除", curTitle, "delete", "onclick", "cmd_DeleteData()", false);

                }

            }

        }
        // Refresh is added in every case and calls RefurbishMainData.
        curTitle = "刷新";
        LangManage.getLanguage(109, out curTitle, out curTitle);
        ecm.addSubMenu("刷新", curTitle, "refurbish", "onclick", "RefurbishMainData()", false);

        // Column-locking items appear only when the grid allows free columns. The "取消过滤" item
        // passes its literal as both label and caption, so it is never translated.
        if (IsFreeGridCol)
        {
            curTitle = "定格";
            LangManage.getLanguage(1002602, out curTitle, out curTitle);
            ecm.addSubMenu("定格", curTitle, "dg", "onclick", "cmd_gridOutLoay('save')", false);
            curTitle = "取消定格";
            LangManage.getLanguage(1002603, out curTitle, out curTitle);
            ecm.addSubMenu("取消定格", curTitle, "", "onclick", "cmd_gridOutLoay('del')", false);
            ecm.addSubMenu("取消过滤", "取消过滤", "", "onclick", "ClearDevMfilter()", false);
        }

        // The menu is rendered only after all entries are added, and the result is attached as a
        // child control of oDiv.
        oDiv.Controls.Add(ecm.creatMenu());
    }
    #endregion

}
