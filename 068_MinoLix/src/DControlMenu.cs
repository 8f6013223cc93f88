/*
 * Builds two web menu controls for a function list page: an export menu and a configuration menu.
 * Which entries appear depends on operation rights, the module's InputMode and ExecuteMode,
 * whether UserCode is admin, the browser, and a per-user flag in application state. Every caption
 * starts as a built-in Chinese default and is swapped for localized text only when
 * UILanguageEntity is set. Each entry pairs a caption with a client script call; the script
 * dispatches on the fixed key passed to it, so the keys stay the same even when captions are
 * translated. Callers set UserCode, Language and optionally UILanguageEntity before asking for a
 * menu.
 */
using Mirono.DEO.Typed;
using MinoLix.EMData;
using MinoLix.Util.DS;
using System.Web.UI.WebControls;
using System.Web.UI;
using System;

/// <summary>
/// 功能列表页面的输出菜单与配置菜单生成器
/// </summary>
public class DControlMenu
{
    string userCode;
    string _Language;
    int funCode;
    /// <summary>
    /// Language table used to localize captions; when null, the default captions stay.
    /// </summary>
    EntitySet<EMUILanguage> _uiLanguageEntitySet;
    public string UserCode { get { return userCode; } set { userCode = value; } }
    public string Language { get { return _Language; } set { _Language = value; } }
    public int FunCode { get { return funCode; } set { funCode = value; } }
    public EntitySet<EMUILanguage> UILanguageEntity { get { return _uiLanguageEntitySet; } set { _uiLanguageEntitySet = value; } }

    /// <summary>
    /// Asks EMLanguageManage to fill caption and title for the given ID; callers pass one variable
    /// as both refs, so that single string receives the localized text.
    /// </summary>
    void GetEMLanguageRef(int iID,ref string strCaption, ref string strTitle)
    {
        if (this.UILanguageEntity != null)
        {
            EMLanguageManage languageMag = new EMLanguageManage(this.Language, this.UILanguageEntity);
            languageMag.getLanguageref(iID,ref strCaption, ref strTitle);
        }
    }

    /// <summary>
    /// Builds the batch submenu of share, revoke and transfer; LoadConfigMenu adds it only for
    /// admin in 录入数据 mode.
    /// </summary>
    EMmenuItem LoadBatchMenu()
    {
        string s_batch = "批量共享";
        string s_batchTransfer = "批量移交";
        string s_batchRevoke = "批量反审核";
        string s_Batch="批量";

        // The numeric IDs are keys into the language table; each default above is kept if the
        // lookup is skipped.
        GetEMLanguageRef(141,ref s_batch,ref s_batch);
        GetEMLanguageRef(140, ref s_batchTransfer, ref s_batchTransfer);
        GetEMLanguageRef(142, ref s_batchRevoke, ref s_batchRevoke);
        GetEMLanguageRef(121, ref s_Batch, ref s_Batch);


        EMmenuItem batch = new EMmenuItem();
        batch.ID = "batch_MenuList";    //菜单项编号
        batch.ChildTitle = s_Batch;
        batch.ItemCssClass = "menuItemStyle";
        batch.ChildTitleDivCSS = "itemTitleStylel";
        batch.ChildContentCSS = "itemBodyStyle";
        // The batch-revoke text is wired to 'UnChecked' and the batch-transfer text to 'ReMove';
        // the script handler goes by these keys, not by the visible text.
        batch.AddChildContent(s_batch, "parent.MenuBatchclick('Share')", null);
        batch.AddChildContent(s_batchRevoke, "parent.MenuBatchclick('UnChecked')", null);
        batch.AddChildContent(s_batchTransfer, "parent.MenuBatchclick('ReMove')", null);
        return batch;
    }


    /// <summary>
    /// Captions here are fixed and are not localized.
    /// </summary>
    EMmenuItem LoadImportExcelMenu()
    {
        EMmenuItem importExcel = new EMmenuItem();
        importExcel.ID = "ImportExcel_MenuList";    //菜单项编号
        importExcel.ChildTitle = "导入数据";
        importExcel.ItemCssClass = "menuItemStyle";
        importExcel.ChildTitleDivCSS = "itemTitleStylel";
        importExcel.ChildContentCSS = "itemBodyStyle";
        importExcel.AddChildContent("导出Excel模板", "parent.MenuBatchclick('ExcelTemplate')", null);
        importExcel.AddChildContent("导入Excel", "parent.MenuBatchclick('Excel')", null);
        return importExcel;
    }


    /// <summary>
    /// 加载输出菜单
    /// </summary>
    /// <param name="PopedomOp">操作权限</param>
    /// <param name="module">模块功能</param>
    public System.Web.UI.WebControls.WebControl LoadExportMenu(PopedomOperate PopedomOp, SysModuleList module)
    {

        string s_Export = "输出文件";
        string s_Show = "输出报表";
        string s_DetailDoc = "输出明细文件";
        string s_GroupSub = "分组汇总";
        string s_AcrossSub = "交叉汇总";
        string s_Output = "输出";
        string s_Summary = "汇总";

        GetEMLanguageRef(1500, ref s_GroupSub, ref s_GroupSub);
        GetEMLanguageRef(1501, ref s_AcrossSub, ref s_AcrossSub);
        GetEMLanguageRef(129, ref s_Show, ref s_Show);
        GetEMLanguageRef(130, ref s_Export, ref s_Export);
        GetEMLanguageRef(238, ref s_DetailDoc, ref s_DetailDoc);
        GetEMLanguageRef(120, ref s_Output, ref s_Output);
        GetEMLanguageRef(108, ref s_Summary, ref s_Summary);


        // menu2 is the control ID of the export menu; the configuration menu uses menu3.
        EMmenubuilder builder = new EMmenubuilder();
        builder.ID = "menu2";
        builder.CssClass = "mainStyle";
        builder.TitleDivClass = "mainTitleStyle";

        EMmenuItem table;
        // The summary submenu with group and cross totals appears only when the Sum right is
        // granted.
        if (PopedomOp.Sum)
        {
            table = new EMmenuItem();
            table.ID = "sum_MenuList";    //菜单项编号
            table.ChildTitle = s_Summary;
            table.ItemCssClass = "menuItemStyle";
            table.ChildTitleDivCSS = "itemTitleStylel";
            table.ChildContentCSS = "itemBodyStyle";
            table.AddChildContent(s_GroupSub, "MenuExportclick('groupsub')", null);
            table.AddChildContent(s_AcrossSub, "MenuExportclick('acrosssub')", null);
            builder.Controls.Add(table);
        }

        // The output item is always added, even when neither output right is granted and it has no
        // entries.
        EMmenuItem output = new EMmenuItem();
        output.ID = "Export_MenuList";    //菜单项编号
        output.ChildTitle = s_Output;
        output.ItemCssClass = "menuItemStyle";
        output.ChildTitleDivCSS = "itemTitleStylel";
        output.ChildContentCSS = "itemBodyStyle";
        if (PopedomOp.OutputFile)
        {
            output.AddChildContent(s_Export, "MenuExportclick('ExportDoc')", null);
        }
        if (PopedomOp.OutputForm)
        {
            output.AddChildContent(s_Show, "MenuExportclick('Report')", null);
        }
        // Detail-file export needs both the OutputFile right and master-detail (主从模式) input mode.
        if (PopedomOp.OutputFile && module.InputMode == "主从模式")
        {
            output.AddChildContent(s_DetailDoc, "MenuExportclick('DetailDoc')", null);
        }
        builder.Controls.Add(output);
        return builder;
    }

    /// <summary>
    /// 加载配置菜单
    /// </summary>
    /// <param name="module">模块功能</param>
    /// <param name="MsIE">客户端浏览器信息</param>
    /// <param name="EMApplication">应用程序状态</param>
    /// <param name="userID">用户编号</param>
    /// <returns></returns>
    public System.Web.UI.WebControls.WebControl LoadConfigMenu(SysModuleList module, System.Web.HttpBrowserCapabilities MsIE, System.Web.HttpApplicationState EMApplication, string userID)
    {

        string s_ExhibitionColumn = "配置视图字段标题";
        string s_ViewColumn = "配置网格显示字段";
        string s_CalConfig = "配置网格运算";
        string s_QueTemp = "配置多条件查询模板";
        string s_RelConfig = "配置关联功能";
        string s_PageEdit = "页面设计";
        string s_DetailPageEdit = "明细页面设计";
        string s_DetailExhibitionColumn = "配置明细视图字段标题";
        string s_DetailViewColumn = "配置明细网格显示字段";
        string s_DetailCalConfig = "配置明细网格运算";
        string s_Configuration = "配置";
        string s_DetailCofig = "配置字段属性";
        GetEMLanguageRef(123, ref s_Configuration, ref s_Configuration);
        GetEMLanguageRef(193, ref s_ExhibitionColumn, ref s_ExhibitionColumn);
        GetEMLanguageRef(133, ref s_ViewColumn, ref s_ViewColumn);
        GetEMLanguageRef(134, ref s_CalConfig, ref s_CalConfig);
        GetEMLanguageRef(239, ref s_QueTemp, ref s_QueTemp);
        GetEMLanguageRef(135, ref s_RelConfig, ref s_RelConfig);
        GetEMLanguageRef(137, ref s_PageEdit, ref s_PageEdit);
        GetEMLanguageRef(1503, ref s_DetailPageEdit, ref s_DetailPageEdit);
        GetEMLanguageRef(236, ref s_DetailExhibitionColumn, ref s_DetailExhibitionColumn);
        GetEMLanguageRef(138, ref s_DetailViewColumn, ref s_DetailViewColumn);
        GetEMLanguageRef(139, ref s_DetailCalConfig, ref s_DetailCalConfig);
        GetEMLanguageRef(139001, ref s_DetailCofig, ref s_DetailCofig);

        EMmenubuilder builder = new EMmenubuilder();
        builder.ID = "menu3";
        builder.CssClass = "mainStyle";
        builder.TitleDivClass = "mainTitleStyle";
        EMmenuItem table = new EMmenuItem();

        table.ID = "Menu_configList";    //菜单项编号 
        table.ChildTitle = s_Configuration;
        table.ItemCssClass = "menuItemStyle";
        table.ChildTitleDivCSS = "itemTitleStylel";
        table.ChildContentCSS = "itemBodyStyle";

        // The admin check ignores case, so "Admin" also qualifies; UserCode must be set before
        // this call.
        if (userCode.ToLower() == "admin")
        {
            // The script key is the default Chinese caption and stays fixed even when the visible
            // caption is localized.
            table.AddChildContent(s_ExhibitionColumn, "parent.MenuConfigclick('配置视图字段标题')", null);
        }

        table.AddChildContent(s_ViewColumn, "parent.MenuConfigclick('配置网格显示字段')", null);
        table.AddChildContent(s_CalConfig, "parent.MenuConfigclick('配置网格运算')", null);
        // The query template entry is hidden in 管理中心 mode; its key 配置多条件查询字段 differs from its
        // default caption.
        if (module.ExecuteMode != "管理中心")
            table.AddChildContent(s_QueTemp, "parent.MenuConfigclick('配置多条件查询字段')", null);

        if (userCode.ToLower() == "admin")    //判断是否管理员
        {
            table.AddChildContent(s_RelConfig, "parent.MenuConfigclick('配置关联功能')", null);
            table.AddChildContent("取消业务共享", "parent.MenuConfigclick('取消业务共享')", null);
            // Page design and field properties are offered only in 录入数据 mode; the detail title
            // entry appears in either mode for master-detail modules.
            if (module.ExecuteMode == "录入数据" || module.ExecuteMode == "管理中心")
            {
                if (module.ExecuteMode == "录入数据")
                {
                    // Page design is listed only when the browser reports itself as "IE".
                    if (MsIE.Browser == "IE")
                    {
                        table.AddChildContent(s_PageEdit, "parent.MenuConfigclick('页面设计')", null);
                    }
                    // The script key here is 配置控件属性, not the caption text.
                    table.AddChildContent(s_DetailCofig,"parent.MenuConfigclick('配置控件属性')",null);
                }
                if (module.InputMode == "主从模式")
                    table.AddChildContent(s_DetailExhibitionColumn, "parent.MenuConfigclick('配置明细视图字段标题')", null);
            }
        }
        // The detail grid entries are shown to every user whenever the module uses master-detail
        // input.
        if (module.InputMode == "主从模式")
        {
            table.AddChildContent(s_DetailViewColumn, "parent.MenuConfigclick('配置明细网格显示字段')", null);
            table.AddChildContent(s_DetailCalConfig, "parent.MenuConfigclick('配置明细网格运算')", null);
        }
        builder.Controls.Add(table);

        // The batch submenu goes after the configuration item for admin users in data-entry mode.
        if (userCode.ToLower() == "admin" && module.ExecuteMode == "录入数据")
        {
            builder.Controls.Add(LoadBatchMenu());
        }
        if (module.ExecuteMode == "录入数据")
        {
            // Per-user flag stored under "Emp_ImportExcel_" plus the user ID, e.g. user u1 gives
            // Emp_ImportExcel_u1; bool.Parse accepts only text reading True or False, and any
            // other text throws FormatException.
            object obj = EMApplication.Get("Emp_ImportExcel_"+ userID);
            if (obj != null && bool.Parse(obj.ToString()))
            {
                builder.Controls.Add(LoadImportExcelMenu());
            }
            // Goes onto the same configuration item the builder already holds, after all of its
            // other entries.
            table.AddChildContent("配置共享人", "parent.MenuConfigclick('配置共享人')", null);
        }
        return builder;
    }
}
