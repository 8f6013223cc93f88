/*
 * Builds the toolbar and right-click menus of a document view page. The public context-menu
 * methods each return an EmContextMenu whose items call page script such as ImportDocument,
 * cmd_ThisClearVal or select_MenuClick. CreateMenuList fills a DevExpress ASPxMenu with top-level
 * File, Config, collaboration, resource and budget entries, calling the builders in a fixed order.
 * Builders that fill their item through DVMenuList.Items[MenuNum] advance MenuNum after adding it,
 * so the counter must stay equal to the number of top-level items already present. Captions come
 * from EMLanguageManage by numeric resource id, with the Chinese text as the default, and
 * ClientCache and DVDataset must be set before CreateMenuList runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using MenuItem = DevExpress.Web.MenuItem;
using MinoLix.Util.DS;
using System.Data;
using MinoLix.Util;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using RemObjects.SDK.Server;
using System.Data.SqlClient;
/// <summary>
/// An instance keeps MenuNum between calls, so reusing one instance for another toolbar depends on
/// CreateMenuList resetting the counter first.
/// </summary>
public class DVMenuCreator
{
    #region 属性

    /// <summary>
    /// Backing field for IsExistZRR. CreateOperationMenu does not read it and works out its own
    /// local flag from the dataset instead.
    /// </summary>
    private bool isExistZRR = false;
    /// <summary>
    /// 单据中是否存在责任人字段
    /// </summary>
    public bool IsExistZRR
    {
        get { return isExistZRR; }
        set { isExistZRR = value; }
    }

    /// <summary>
    /// 单据数据
    /// </summary>
    public DataSet DVDataset;

    private HtmlTableRow drow = new HtmlTableRow();

    /// <summary>
    /// 保证生成不同握钩子
    /// </summary>
    public int MenuNum = 0;

    /// <summary>
    /// CreateResourceMenu and CreateBudgetMenu read this through ClientCache, and
    /// CreateOperationMenu reads the field directly. If it is null, those lookups throw before any
    /// of their menu items are added.
    /// </summary>
    private EMDataCache.EMClientDataCache _clientCache;
    /// <summary>
    /// 客户端数据缓存类
    /// </summary>
    public EMDataCache.EMClientDataCache ClientCache
    {
        get { return _clientCache; }
        set { _clientCache = value; }
    }

    #endregion

    #region 函数
    /// <summary>
    /// 导入内容菜单项的创建函数
    /// </summary>
    /// <param name="OpenMode">打开模式</param>
    /// <param name="lang">语言管理类</param>
    /// <param name="PopeDomOp">权限类</param>
    /// <returns></returns>
    public EmContextMenu CreateImportContentMenuList(string OpenMode,
        EMLanguageManage lang, MinoLix.EMData.PopedomOperate PopeDomOp, string sBrowseType)
    {
        EmContextMenu ContextMenu = new EmContextMenu("menuImport");
        // Browse mode offers only viewing and exporting. Preview needs the IE browser type and
        // export needs the OutputFile permission, so a non-IE user without that permission gets an
        // empty menu.
        if (OpenMode == "Browse")
        {
            //浏览模式
            if (sBrowseType == "IE")
            {
                string StrImportPreview = "浏览文件";
                // The Chinese default is passed by ref so the language manager can replace it with
                // the text for resource 168. The same variable fills both ref parameters.
                lang.getLanguageref(168, ref StrImportPreview, ref StrImportPreview);
                ContextMenu.addSubMenu("浏览文件", StrImportPreview,
                        "onclick", "ImportDocument(3)", false);
            }
            if (PopeDomOp.OutputFile)
            {
                string StrImportExport = "导出文件";
                lang.getLanguageref(167, ref StrImportExport, ref StrImportExport);
                ContextMenu.addSubMenu("导出文件", StrImportExport,
                        "onclick", "ImportDocument(2)", false);
            }
        }
        else
        {
            // Every open mode other than Browse can import and clear. Editing the attached file is
            // again limited to the IE browser type.
            string StrImportImport = "导入文件";
            lang.getLanguageref(166, ref StrImportImport, ref StrImportImport);
            ContextMenu.addSubMenu("导入文件", StrImportImport,
                   "onclick", "ImportDocument(0)", false);
            if (sBrowseType == "IE")
            {
                string StrImportEdit = "编辑文件";
                lang.getLanguageref(235, ref StrImportEdit, ref StrImportEdit);
                ContextMenu.addSubMenu("编辑文件", StrImportEdit,
                        "onclick", "ImportDocument(1)", false);
            }

                // Clear uses resource 144, the same caption as the clear item of the text-field
                // menu.
                string StrImportRelieve = "清空";
                lang.getLanguageref(144, ref StrImportRelieve, ref StrImportRelieve);
                ContextMenu.addSubMenu("清空", StrImportRelieve,
                       "onclick", "ImportDocument(4)", false);
        }
        return ContextMenu;
    }

    /// <summary>
    /// 清空文本栏的菜单项的创建函数
    /// </summary>
    /// <param name="OpenMode">打开模式</param>
    /// <param name="lang">语言管理类</param>
    /// <returns></returns>
    public EmContextMenu CreateClearDataMenu(string OpenMode,
        EMLanguageManage lang)
    {
        EmContextMenu ContextMenu = new EmContextMenu("MenuClear");
        // In Browse mode the menu is returned with no items, so read-only pages have nothing to
        // clear or copy.
        if (OpenMode != "Browse")
        {
            string strClear = "清空";
            lang.getLanguageref(144, ref strClear, ref strClear);
            ContextMenu.addSubMenu("清空", strClear,
                    "onclick", "cmd_ThisClearVal('清空')", false);
            // The copy caption is not localized. Both items pass the fixed Chinese action name to
            // cmd_ThisClearVal, so the script receives the same argument whatever language the
            // caption is shown in.
            ContextMenu.addSubMenu("复制", "复制",
                    "onclick", "cmd_ThisClearVal('复制')", false);
        }
        return ContextMenu;
    }

    /// <summary>
    /// 创建选择框菜单项的创建函数
    /// </summary>
    /// <param name="OpenMode"></param>
    /// <param name="lang"></param>
    /// <returns></returns>
    public EmContextMenu CreateCobDataOperatorMenu(string OpenMode,
         EMLanguageManage lang)
    {
        EmContextMenu ContextMenu = new EmContextMenu("Menu_Sel");
        // Outside Browse mode, refresh, clear and copy all go to select_MenuClick and are told
        // apart by the untranslated Chinese action name. In Browse mode the menu stays empty.
        if (OpenMode != "Browse")
        {
            string StrRefresh = "刷新";
            lang.getLanguageref(109, ref StrRefresh, ref StrRefresh);
            string StrClear = "清空";
            lang.getLanguageref(144, ref StrClear, ref StrClear);
            ContextMenu.addSubMenu("刷新", StrRefresh,
                    "onclick", "select_MenuClick('刷新')", false);
            ContextMenu.addSubMenu("清空", StrClear,
                   "onclick", "select_MenuClick('清空')", false);
            ContextMenu.addSubMenu("复制", "复制",
                   "onclick", "select_MenuClick('复制')", false);
        }
        return ContextMenu;
    }

    /// <summary>
    /// Copy is offered in every mode, while paste is added only outside Browse mode.
    /// </summary>
    public EmContextMenu CreateCopayTextMenu(string openMode)
    {
        EmContextMenu ContextMenu = new EmContextMenu("CopyText");
        if (openMode != "Browse")
        {
            ContextMenu.addSubMenu("复制", "复制",
                    "onclick", "CopyText()", false);
            ContextMenu.addSubMenu("粘贴", "粘贴",
                   "onclick", "AffixText()", false);
        }
        else
        {
            ContextMenu.addSubMenu("复制", "复制",
                    "onclick", "CopyText()", false);
        }
        return ContextMenu;
    }


    /// <summary>
    /// 工具按钮DIV中的菜单项的创建
    /// </summary>
    /// <param name="UserCode">用户代码</param>
    /// <param name="iFunCode">功能号</param>
    /// <param name="PopeDomOp">权限</param>
    /// <param name="SysModuleOp">系统模块信息</param>
    /// <param name="OpenMode">打开模式</param>
    /// <param name="lang">语言类</param>
    /// <param name="ExecMode">进入模式：字符串“ModAndDetialImplevel”、'DataFromOtherModule'</param>
    /// <param name="keyFieldVal">关键字段值</param>
    /// <param name="DVMenuList">菜单控件</param>
    public void CreateMenuList(string UserCode, int iFunCode,
             MinoLix.EMData.PopedomOperate PopeDomOp,
             MinoLix.EMData.SysModuleList SysModuleOp, string OpenMode,
             EMLanguageManage lang, string ExecMode, string keyFieldVal, ASPxMenu DVMenuList)
    {
        //菜单数量为零
        MenuNum = 0;

        // File and Config are built only for an empty ExecMode, the literal two-quote string "''",
        // or MainAndDetialRelationAdd. For any other mode the operation menu's item is the first
        // one added, at index 0.
        if (string.IsNullOrEmpty(ExecMode) || ExecMode == "''" || ExecMode == "MainAndDetialRelationAdd")
        {
            //创建文件编辑菜单
            CreateFileMenu(lang, PopeDomOp, OpenMode, DVMenuList);

            //创建配置菜单
            CreateConfigMenu(lang, SysModuleOp, UserCode, OpenMode, DVMenuList,PopeDomOp);
        }

        //创建操作菜单
        CreateOperationMenu(lang, SysModuleOp, OpenMode, ExecMode, UserCode, iFunCode, keyFieldVal, DVMenuList);

        //创建资源菜单
        CreateResourceMenu(SysModuleOp, DVMenuList);


        //创建预算菜单
        CreateBudgetMenu(lang, SysModuleOp, OpenMode, ExecMode, UserCode, iFunCode, keyFieldVal, DVMenuList);
    }

    /// <summary>
    /// 创建资源菜单
    /// </summary>
    /// <param name="SysModuleOp"></param>
    /// <param name="DVMenuList"></param>
    private void CreateResourceMenu(MinoLix.EMData.SysModuleList SysModuleOp, ASPxMenu DVMenuList)
    {
        //获取当前模块信息
        MinoLix.EMData.EMModuleDVConfigManageCenter curModuleInfo = ClientCache.EMModuleDVConfigManageCenter.FindFirst("FunctionId", SysModuleOp.FunctionID);

        // A module with no entry in the cached configuration gets no resource menu.
        if (curModuleInfo == null)
        {
            return;
        }

        //如果配置了使用资源
        if (curModuleInfo.AllowCheckedResource)
        {
            // The resource configuration is fetched on every call. Only ResourceFieldName from the
            // first row is used, so extra rows add nothing.
            ResourceUseCheckBLL resourceBLL = new ResourceUseCheckBLL();
            DataSet resourceSet = resourceBLL.GetDVResourceConfigDataSet(SysModuleOp.FunctionID);

            if (!DataSetUtil.IsEmptyRows(resourceSet))
            {
                string strResourceFieldName = resourceSet.Tables[0].Rows[0]["ResourceFieldName"].ToString();

                //创建“资源使用”菜单
                MenuItem itemResUse = new MenuItem();
                itemResUse.Text = "资源使用";
                //"资源使用"的“资源使用图”子菜单
                string ResUseImgCommand = "javascript:Menu_ResourceBtnClick('{0}');".EMFormat(strResourceFieldName);
                // The field name is both the sub-item name and the script argument. For example, a
                // field Room gives javascript:Menu_ResourceBtnClick('Room');.
                itemResUse.Items.Add("资源使用图", strResourceFieldName, null, ResUseImgCommand);

                // The item is appended directly, and MenuNum is left as it was.
                DVMenuList.Items.Add(itemResUse);
            }
        }

    }

    /// <summary>
    /// 创建预算菜单
    /// </summary>
    /// <param name="lang"></param>
    /// <param name="SysModuleOp"></param>
    /// <param name="OpenMode"></param>
    /// <param name="ExecMode"></param>
    /// <param name="UserCode"></param>
    /// <param name="iFunCode"></param>
    /// <param name="keyFieldVal"></param>
    /// <param name="DVMenuList"></param>
    private void CreateBudgetMenu(EMLanguageManage lang, MinoLix.EMData.SysModuleList SysModuleOp, string OpenMode, string ExecMode, string UserCode, int iFunCode, string keyFieldVal, ASPxMenu DVMenuList)
    {
        //获取当前模块信息
        MinoLix.EMData.EMModuleDVConfigManageCenter curModuleInfo = ClientCache.EMModuleDVConfigManageCenter.FindFirst("FunctionId", SysModuleOp.FunctionID);

        if (curModuleInfo == null)
        {
            return;
        }

        //如果配置了预算方案
        if (curModuleInfo.IsExistBudgetScheme)
        {
            MenuItem itemBudget = new MenuItem();
            itemBudget.Text = "预算";
            itemBudget.Name = "预算";
            string ButtonsXml = string.Empty;
            string errMsg = string.Empty;

            AccessROServer accessServer = new AccessROServer();
            DataSet DestionBudgetSchemeData = new DataSet();
            // GetButtonInfos returns this function number's scheme buttons as XML. A false result
            // is turned into an exception carrying the service message, which stops the rest of
            // the toolbar build.
            if (accessServer.GetEMBudgetService().GetButtonInfos(iFunCode, out ButtonsXml,out errMsg))
            {
                DestionBudgetSchemeData.LoadFromXML(ButtonsXml);
                //如果没有数据就不创建
                if (DestionBudgetSchemeData.Tables.Count == 0 || DestionBudgetSchemeData.Tables[0].Rows.Count == 0)
                {
                    // An empty result returns before the 预算 item is added. No empty budget menu
                    // appears and MenuNum is not advanced.
                    return;
                }
            }
            else
            {
                throw new Exception(errMsg);
            }

            foreach (DataRow drCurrentBudgetScheme in DestionBudgetSchemeData.Tables[0].Rows)
            {
                // Each row becomes one sub-item. For example, SchemaID 3, ExecMode Total,
                // FieldGroup G1 and caption Cost give the name 3Cost and the script
                // ViewBudgetStatBtnClick('3','Total','G1'). The ID prefix keeps names distinct
                // when two schemes share a caption.
                int SchemaID = drCurrentBudgetScheme["SchemaID"].EMTo<int>();
                string ShowDataMode = drCurrentBudgetScheme["ExecMode"].EMTo<string>();
                string ButtonCaption = drCurrentBudgetScheme["ButtonCaption"].EMTo<string>();
                string FieldGroup = drCurrentBudgetScheme["FieldGroup"].EMTo<string>();

                    string BudgetEvent = "javascript:ViewBudgetStatBtnClick('{0}','{1}','{2}');".EMFormat(SchemaID, ShowDataMode, FieldGroup);

                    itemBudget.Items.Add(ButtonCaption, SchemaID.EMToString() + ButtonCaption, null, BudgetEvent);
                
            }
            DVMenuList.Items.Add(itemBudget);
            // The counter is advanced only when the budget item was actually added.
            MenuNum++;

        }
    }

    /// <summary>
    /// 操作菜单的创建
    /// </summary>
    /// <param name="lang">语言管理类</param>
    /// <param name="SysModuleOp">系统模块信息</param>
    /// <param name="OpenMode">打开模式</param>
    /// <param name="ExecMode">进入模式：字符串“ModAndDetialImplevel”、'DataFromOtherModule'</param>
    /// <param name="UserCode">用户代码</param>
    /// <param name="iFunCode">功能号</param>
    /// <param name="keyFieldVal">关键字段值</param>
    /// <param name="DVMenuList">菜单控件</param>
    private void CreateOperationMenu(EMLanguageManage lang,
        MinoLix.EMData.SysModuleList SysModuleOp, string OpenMode, string ExecMode,
        string UserCode, int iFunCode, string keyFieldVal, ASPxMenu DVMenuList)
    {
        //初始化表头
        if (OpenMode == "Browse")
        {
            // The 协同 item is appended first and then filled through Items[MenuNum], so this relies
            // on MenuNum equalling the number of items added before it.
            string StrCoordination = "协同";
            lang.getLanguageref(150, ref StrCoordination, ref StrCoordination);
            DVMenuList.Items.Add(StrCoordination, "协同");

            DataSet ds = DVDataset;
            DataRow drDataSetRow = null;
            // UserCode is lowercased once so that later comparisons with the lowercased 责任人 value
            // ignore case.
            UserCode = UserCode.ToLower();
            bool ExistZRR = false;//单据中是否存在责任人字段
            string ZRR = "";

            //获取单据中的责任人信息
            if (!DataSetUtil.IsEmptyRows(DVDataset))
            {
                // Only the first row of the first table is checked. With no rows, drDataSetRow
                // stays null, the 协同 item keeps no sub-items and MenuNum is not changed.
                drDataSetRow = DVDataset.Tables[0].Rows[0];
                ExistZRR = ds.Tables[0].Columns.Contains("责任人");
            }
            
            if (drDataSetRow != null)
            {
                if (ExistZRR)
                { ZRR = drDataSetRow["责任人"].ToString().ToLower(); }

                //如果系统模块不支持单据协同
                if (SysModuleOp.NoCoordination)
                {
                    // For modules without collaboration, only audit for the responsible person and
                    // handover for admin are offered. The method then advances MenuNum and returns
                    // before any of the items below.
                    if (ExistZRR && ZRR == UserCode)
                    {
                        string StrCheckData = "业务审核";
                        lang.getLanguageref(172, ref StrCheckData, ref StrCheckData);
                        DVMenuList.Items[MenuNum].Items.Add(StrCheckData,
                            "CheckedData");
                    }
                    if (UserCode.ToString().ToLower() == "admin"
                        //配置关联功能、发出经费单移交菜单不出现
                        && iFunCode != 104 && iFunCode != 105
                        //授予功能权限菜单不出现
                        && iFunCode != 127)
                    {
                        string StrDataExchange = "业务移交";
                        lang.getLanguageref(190, ref StrDataExchange, ref StrDataExchange);
                        DVMenuList.Items[MenuNum].Items.Add(StrDataExchange, "HandoverData");
                    }

                    MenuNum++;
                    return;
                }

                MinoLix.Translate.TranslateVer.EMTranslateVer curVer = MinoLix.Translate.TranslateVer.GetCurrentTranslateVer();

                // Approval and countersign appears only outside the EMV10BSCoopNoWFandFAC version,
                // and only when WorkflowMode is neither null, empty nor "none".
                if (curVer != MinoLix.Translate.TranslateVer.EMTranslateVer.EMV10BSCoopNoWFandFAC && 
                    SysModuleOp.WorkflowMode != "none" && 
                    SysModuleOp.WorkflowMode != null && 
                    SysModuleOp.WorkflowMode!="")
                {
                        string StrApprovalSign = "审批会签";
                        lang.getLanguageref(171, ref StrApprovalSign, ref StrApprovalSign);
                        DVMenuList.Items[MenuNum].Items.Add(StrApprovalSign,
                            "SPHQ");
                }

                // This lookup keys EMGNID by iFunCode, whereas the other cache lookups in this
                // class use SysModuleOp.FunctionID.
                MinoLix.EMData.EMModuleAssistantFieldManageCenter curModuleAssistantField = _clientCache.EMModuleAssistantFieldManageCenter.FindFirst("EMGNID", iFunCode);
                if (curModuleAssistantField != null)
                {
                    //如果当前模块存在“业务部门共享”
                    if (curModuleAssistantField.ExistShareDept)
                    {
                        if (ExistZRR && ZRR == UserCode)
                        {
                            string StrDataDeptShare = "业务部门共享";
                            // This caption is not passed through the language manager.
                            DVMenuList.Items[MenuNum].Items.Add(StrDataDeptShare, "DeptShareData");
                        }

                    }


                    //如果当前模块存在“业务共享”
                    if (curModuleAssistantField.ExistShareMan)
                    {
                        if (ExistZRR && ZRR == UserCode)
                        {
                            string StrDataShare = "业务共享";
                            lang.getLanguageref(169, ref StrDataShare, ref StrDataShare);
                            DVMenuList.Items[MenuNum].Items.Add(StrDataShare, "ShareData");
                        }

                    }

                }



                // The responsible person gets audit and request un-audit. Outside the
                // EMV10BSCoopNoWFandFAC version they also get a request to delete an abnormal
                // approval.
                if (ExistZRR && ZRR == UserCode)
                {
                    string StrCheckData = "业务审核";
                    lang.getLanguageref(172, ref StrCheckData, ref StrCheckData);
                    DVMenuList.Items[MenuNum].Items.Add(StrCheckData,
                        "CheckedData");
                    string StrUnCheckedData = "申请业务反审核";
                    lang.getLanguageref(9810024, ref StrUnCheckedData, ref StrUnCheckedData);
                    DVMenuList.Items[MenuNum].Items.Add(StrUnCheckedData,
                        "ApplyUnCheckedData");

                    if (curVer != MinoLix.Translate.TranslateVer.EMTranslateVer.EMV10BSCoopNoWFandFAC)
                    {
                        string StrDeleteName = "申请删除异常审批会签";
                        lang.getLanguageref(174, ref StrDeleteName, ref StrDeleteName);
                        DVMenuList.Items[MenuNum].Items.Add(StrDeleteName,
                            "ApplyErrSPHQ");
                    }
                }


                // A responsible person who is also admin gets both the request items above and the
                // direct un-audit and delete items below.
                if (UserCode.ToString().ToLower() == "admin")
                {
                    //配置关联功能、发出经费单移交菜单不出现
                    if (iFunCode != 104 && iFunCode != 105
                        //授予功能权限菜单不出现
                        && iFunCode != 127)
                    {
                        string StrDataExchange = "业务移交";
                        lang.getLanguageref(190, ref StrDataExchange, ref StrDataExchange);
                        DVMenuList.Items[MenuNum].Items.Add(StrDataExchange, "HandoverData");
                    }

                    string StrUnCheckedData = "业务反审核";
                    lang.getLanguageref(173, ref StrUnCheckedData, ref StrUnCheckedData);
                    DVMenuList.Items[MenuNum].Items.Add(StrUnCheckedData,
                        "UnCheckedData");
                    if (curVer != MinoLix.Translate.TranslateVer.EMTranslateVer.EMV10BSCoopNoWFandFAC)
                    {
                        string StrDeleteName = "删除异常流程";
                        lang.getLanguageref(175, ref StrDeleteName, ref StrDeleteName);
                        DVMenuList.Items[MenuNum].Items.Add(StrDeleteName,
                            "DeleteErrSPHQ");
                    }
                }

                //当前单据责任人拥有传阅权限
                if (ExistZRR && ZRR == UserCode && SysModuleOp.AllowView)
                {
                    // Circulation needs both that the user is the responsible person and the
                    // module's AllowView flag.
                    string StrReadData = "业务传阅";
                    lang.getLanguageref(176, ref StrReadData, ref StrReadData);
                    DVMenuList.Items[MenuNum].Items.Add(StrReadData, "ReadData");
                }
                

                //协助功能是否可用操过系统模块信息判断
                if (SysModuleOp.AllowHelp)
                {
                    // Assist depends only on the module flag and not on who the user is.
                    string StrHelpData = "业务协助";
                    lang.getLanguageref(177, ref StrHelpData, ref StrHelpData);
                    DVMenuList.Items[MenuNum].Items.Add(StrHelpData, "AssistData");
                }
                // The counter is advanced only after all sub-items are added, so the next builder
                // starts at the following index.
                MenuNum++;
            }
        }
    }

    /// <summary>
    /// 配置菜单的创建
    /// </summary>
    /// <param name="lang">语言管理类</param>
    /// /// <param name="SysModuleOp">系统模块信息</param>
    /// <param name="UserCode">用户代码</param>
    /// <param name="OpenMode">打开模式</param>
    /// <param name="DVMenuList">菜单控件</param>
    private void CreateConfigMenu(EMLanguageManage lang,MinoLix.EMData.SysModuleList SysModuleOp,
              string UserCode, string OpenMode,
              ASPxMenu DVMenuList, MinoLix.EMData.PopedomOperate PopeDomOp)
    {
        // The Config menu exists only in Browse mode.
        if (OpenMode == "Browse")
        {
            bool IsCrePeiTXT = false;//是否有菜单数据
            MenuItem ItemConfig = new MenuItem();
            string ConfigName = "配置";
            lang.getLanguageref(123, ref ConfigName, ref ConfigName);
            ItemConfig.Text = ConfigName;
            ItemConfig.Name = "配置";
            // Admin gets the related-function, history-version and revision-log items.
            if (UserCode.ToLower() == "admin")
            {
                string StrSetRelateFun = "配置关联功能";
                lang.getLanguageref(135, ref StrSetRelateFun, ref StrSetRelateFun);
                ItemConfig.Items.Add(StrSetRelateFun, "ConfigRelationFun");
                string StrVersionwriteDB = "记录历史版本";
                lang.getLanguageref(722, ref StrVersionwriteDB, ref StrVersionwriteDB);
                ItemConfig.Items.Add(StrVersionwriteDB, "HistoryVer");
                string StrVersionwriteLog= "修订日志";
                lang.getLanguageref(723, ref StrVersionwriteLog, ref StrVersionwriteLog);
                ItemConfig.Items.Add(StrVersionwriteLog, "HistoryLog");

                IsCrePeiTXT = true;
            }

            //主从模型配置明细网格显示字段 add at 201412181616
            if (SysModuleOp.InputMode == "主从模式")
            {
                // Only modules whose InputMode is exactly "主从模式" get the detail-grid field
                // setting.
                string StrConfigDetailFieldName = "配置明细网格显示字段";
                lang.getLanguageref(696, ref StrConfigDetailFieldName, ref StrConfigDetailFieldName);
                ItemConfig.Items.Add(StrConfigDetailFieldName, "ConfigDetailGridShowFieldItem");

                IsCrePeiTXT = true;
            }

            // The item is added, and the counter advanced, only if at least one sub-item exists. A
            // non-admin user on a module that is not master-detail sees no Config menu.
            if (IsCrePeiTXT)
            {
                DVMenuList.Items.Add(ItemConfig);
                MenuNum++;
            }
        }
    }

    /// <summary>
    /// 编辑菜单的创建
    /// </summary>
    /// <param name="lang">语言管理类</param>
    /// <param name="iFunCode">功能号</param>
    /// <param name="SysModuleOp">系统模块信息</param>
    /// <param name="OpenMode">打开模式</param>
    /// <param name="PopeDomOp">权限</param>
    /// <param name="DVMenuList">菜单控件</param>
    private void CreateEditMenu(EMLanguageManage lang, int iFunCode,
        MinoLix.EMData.SysModuleList SysModuleOp, string OpenMode,
        MinoLix.EMData.PopedomOperate PopeDomOp, ASPxMenu DVMenuList)
    {
        bool IsCreEditTXT = false;
        MenuItem ItemEdit = new MenuItem();
        if (OpenMode == "Browse")
        {
            //复制
            if (PopeDomOp.Add && iFunCode != 548)
            {

                // Copy needs the Add permission and is withheld for function 548.
                string StrCopy = "复制";
                lang.getLanguageref(162, ref StrCopy, ref StrCopy);
                ItemEdit.Items.Add(StrCopy, "CopyData");
                IsCreEditTXT = true;
            }



            // Function numbers 203, 205, 302 and 402 share one case and all get the
            // refresh-extended-info item.
            switch (iFunCode)
            { 
                case 203://采购合同
                case 205://销售合同
                case 302://发出经费
                case 402://项目申报
                    //刷新扩展信息
                    IsCreEditTXT = true;
                    string strFreshen = "刷新扩展信息";
                    lang.getLanguageref(1504, ref strFreshen, ref strFreshen);
                    ItemEdit.Items.Add(strFreshen, "RefurbishExpandData");
                    break;
                default:
                    break;
            }
        }
        //添加 编辑  
        if (OpenMode == "Add"
            || OpenMode == "CopyAdd"
            || OpenMode == "MainAndDetialRelationAdd"
            || OpenMode == "ContentRelationAdd"
            || OpenMode == "RelationConfig"
            || OpenMode == "SuzerainConfig"
            || OpenMode == "RelationAdd"
            || OpenMode == "Edit"
            || OpenMode == "Supply")
        {
            //导入历史数据
            if (SysModuleOp.AllowImportHistoryRecords)
            {
                // In the listed add, edit, config and supply modes, the history and Excel imports
                // depend on the module flags.
                IsCreEditTXT = true;
                string StrImportHistory = "导入历史数据";
                lang.getLanguageref(164, ref StrImportHistory, ref StrImportHistory);
                ItemEdit.Items.Add(StrImportHistory, "ImportData");
            }

            //导入Excel数据
            if (SysModuleOp.AllowImportExcel)
            {
                IsCreEditTXT = true;
                string StrImportExcel = "导入Excel";
                lang.getLanguageref(207, ref StrImportExcel, ref StrImportExcel);
                ItemEdit.Items.Add(StrImportExcel, "ImportExcel");

            }

            //导入单据excel模板，单据格式设置
            IsCreEditTXT = true;
            // The template import item is added in each of these modes with no permission check
            // and no localized caption. This means IsCreEditTXT is always true here.
            ItemEdit.Items.Add("导入单据模板", "ImportTemplate");
            
        }
        // Text and Name are set only when the item is kept.
        if (IsCreEditTXT)
        {
            string StrEdit = "编辑";
            lang.getLanguageref(161, ref StrEdit, ref StrEdit);
            ItemEdit.Text = StrEdit;
            ItemEdit.Name = "编辑";
            DVMenuList.Items.Add(ItemEdit);
            MenuNum++;
        }
    }

    /// <summary>
    /// 文件菜单的创建
    /// </summary>
    /// <param name="lang">语言管理类</param>
    /// <param name="PopeDomOp">权限</param>
    /// <param name="OpenMode">打开模式</param>
    /// <param name="DVMenuList">菜单控件</param>
    private void CreateFileMenu(EMLanguageManage lang, 
        MinoLix.EMData.PopedomOperate PopeDomOp, string OpenMode, ASPxMenu DVMenuList)
    {
        // The File item is added unconditionally, so this builder always advances MenuNum by
        // exactly one.
        string strFile = "文件";
        lang.getLanguageref(147, ref strFile, ref strFile);
        DVMenuList.Items.Add(strFile, "文件");

        // The report outputs need both Browse mode and the OutputForm permission.
        if (OpenMode == "Browse" && PopeDomOp.OutputForm)
        {
            string strReport = "输出报表";
            lang.getLanguageref(130, ref strReport, ref strReport);
            DVMenuList.Items[MenuNum].Items.Add(strReport, "RePort");
            string strWorkReport = "输出工作流报表";
            lang.getLanguageref(1, ref strWorkReport, ref strWorkReport);
            DVMenuList.Items[MenuNum].Items.Add(strWorkReport, "WorkFlowRePort");

            //Excel报表
            string strExcelReport = "输出Excel报表";
            // getLanguage takes out parameters, so the initial default is not passed in and the
            // variable holds whatever the language manager writes.
            lang.getLanguage(9810158, out strExcelReport, out strExcelReport);
            // The third argument is the image URL for the Excel report item.
            DVMenuList.Items[MenuNum].Items.Add(strExcelReport, "ExcelReport", "../Images/DVImg/export.gif");

        }
        string strClose = "关闭";
        lang.getLanguageref(124, ref strClose, ref strClose);
        // Close is always the last sub-item under File.
        DVMenuList.Items[MenuNum].Items.Add(strClose, "closePage");
        MenuNum++;
    }




    /// <summary>
    /// 创建文字复制菜单项的创建函数
    /// </summary>
    /// <param name="openMode"></param>
    /// <returns></returns>
    public EmContextMenu CreateWordCompareTextMenu(string openMode)
    {
        // openMode is not read, so all five comparison items appear in every mode. Each calls
        // WordCompareOpen with its own code, '1' to '5'.
        EmContextMenu ContextMenu = new EmContextMenu("WordCompare");
            //历史文档对比
            ContextMenu.addSubMenu("历史文档对比", "历史文档对比",
                "onclick", "WordCompareOpen('1')", false);
            //本地历史版本对比
            ContextMenu.addSubMenu("与本地文档对比", "与本地文档对比",
                    "onclick", "WordCompareOpen('2')", false);
            //与同类型其它单据对比功能
            ContextMenu.addSubMenu("与本地文档对比", "与其它单据文档对", "onclick", "WordCompareOpen('3')", false);
            //历史版本之间对比
            ContextMenu.addSubMenu("与本地文档对比", "历史文档间对比", "onclick", "WordCompareOpen('4')", false);
            //历史版本中选一版本和本地版本对比
            ContextMenu.addSubMenu("与本地文档对比", "历史文档与本地文档对比", "onclick", "WordCompareOpen('5')", false);
        return ContextMenu;
    }

    #endregion
}
