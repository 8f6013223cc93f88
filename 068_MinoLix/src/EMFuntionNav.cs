/*
 * Builds a DevExpress ASPxNavBar side menu from cached menu, module and permission data, and
 * separately rewrites DataSet column captions for a chosen language. CreateFunNav adds groups in a
 * fixed order: shortcuts (plus an optional quick-add group), admin tools, one group per menu row,
 * help, and finally groups taken from the extension XML. After adding each of the first four kinds
 * it calls IsLoadChilderMenuList, which filters functions by version settings, ShowInNav, user
 * rights and management level, and writes the surviving items to the group at groupIndex.
 * TranslateDataSet changes the first table's column captions in place, using language rows from
 * the cache for one function code.
 */
using System;
using System.Web;
using System.Xml;
using System.Data;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using MinoLix.EMData;
using System.Collections.Generic;
using Mirono.DEO.Typed;
using MinoLix;


/// <summary>
/// Builds the side navigation bar. groupIndex has to track the position of the group currently
/// being filled, because every item of IsLoadChilderMenuList is added through
/// navbar.Groups[groupIndex] and not through the group object itself.
/// </summary>
public class EMFuntionNav
{
    private EMJqFunNav ac;

    /// <summary>
    /// Loaded in the constructor. Each row becomes one navbar group, so the first table needs a
    /// "菜单名称" column and a column whose name equals the current Language value.
    /// </summary>
    private System.Data.DataSet _MenuListDs;

    /// <summary>
    /// Overwritten with each function code as IsLoadChilderMenuList walks its rows, so after
    /// CreateFunNav it holds the last code that was checked.
    /// </summary>
    private int _FunCode;

    private string _UserCode = "";

    /// <summary>
    /// Used both as a DataRow column name (row[this._Language]) and as a switch value ("English",
    /// "FanTi"), so it must match a column in the menu and shortcut tables.
    /// </summary>
    private string _Language = "Chinese";

    /// <summary>
    /// Forms the cache key "Popedom" + session ID, from which the user's permission records are
    /// loaded.
    /// </summary>
    private string _SessionID;

    private System.Web.HttpApplicationState _application;

    /// <summary>
    /// Its DataCacheContainer is set from clientApplication at the start of CreateFunNav; it then
    /// supplies language data, permission records and the module list.
    /// </summary>
    private EMDataCache.EMClientDataCache client = new EMDataCache.EMClientDataCache();

    private EMLanguageManage clientlang;

    /// <summary>
    /// Loaded once in the constructor. Its first table is queried by "功能编号" for the ShowInNav flag
    /// and by "菜单名称" for the functions of a menu group.
    /// </summary>
    private System.Data.DataSet ModuleListDataSet;

    private MinoLix.NavGroup.NavGroupBll NavMenuBL;

    private System.Xml.XmlDocument _NavFunList;

    /// <summary>
    /// Starts at 0 and is never reset, so the navbar passed to CreateFunNav must have no groups yet
    /// and CreateFunNav is meant to run once per instance.
    /// </summary>
    private int groupIndex;

    /// <summary>
    /// Icon for every item except quick-add entries, which use add.gif.
    /// </summary>
    private string imgUrl = "../Images/NavListIcon.gif";

    /// <summary>
    /// Its strManageLevel chooses which module usage flag applies. When it is null, no level
    /// restriction is applied.
    /// </summary>
    private LoginUserSummaryInfoEntity gl;

    public System.Data.DataSet MenuListDs
    {
        get
        {
            return this._MenuListDs;
        }
        set
        {
            this._MenuListDs = value;
        }
    }

    public int FunCode
    {
        get
        {
            return this._FunCode;
        }
        set
        {
            this._FunCode = value;
        }
    }

    public string UserID
    {
        get
        {
            return this._UserCode;
        }
        set
        {
            this._UserCode = value;
        }
    }

    public string Language
    {
        get
        {
            return this._Language;
        }
        set
        {
            this._Language = value;
        }
    }

    public string EMSessionID
    {
        get
        {
            return this._SessionID;
        }
        set
        {
            this._SessionID = value;
        }
    }

    public System.Web.HttpApplicationState clientApplication
    {
        get
        {
            return this._application;
        }
        set
        {
            this._application = value;
        }
    }

    public LoginUserSummaryInfoEntity CurrentUserInfo
    {
        get { return gl; }
        set { gl = value; }
    }

    /// <summary>
    /// Both datasets are fetched once here, so menu or module changes made after construction are
    /// not seen by CreateFunNav.
    /// </summary>
    public EMFuntionNav()
    {
        this.ac = new EMJqFunNav();
        this.NavMenuBL = new MinoLix.NavGroup.NavGroupBll();
        this.ModuleListDataSet = this.NavMenuBL.GetCurrentGroupDataSet();
        this.MenuListDs = this.NavMenuBL.GetCurrentMenuListDataSet();
    }

    public System.Xml.XmlDocument ExtendNavFunList
    {
        get
        {
            return this._NavFunList;
        }
        set
        {
            this._NavFunList = value;
        }
    }

    /// <summary>
    /// Reads clientApplication, Language, UserID, EMSessionID, CurrentUserInfo and
    /// ExtendNavFunList, so these must be set before the call.
    /// </summary>
    public void CreateFunNav(DevExpress.Web.ASPxNavBar navbar)
    {
        // The cache container is assigned before anything is read from client, including
        // EMUILanguage on the next line.
        this.client.DataCacheContainer = this._application;
        this.clientlang = new EMLanguageManage(this._Language, this.client.EMUILanguage);
        // The first argument is the translated caption the user sees. The second is the group name
        // that IsLoadChilderMenuList switches on.
        navbar.Groups.Add(this.clientlang.GetLanguageCaption(1900), "常用功能");
        this.IsLoadChilderMenuList("常用功能", navbar);

        // Compared case-insensitively. UserID defaults to "", so ToLower does not meet null unless
        // a caller sets it to null.
        if (this.UserID.ToLower() == "admin")
        {
            string str9 = this.clientlang.GetLanguageCaption(0x18b);
            navbar.Groups.Add(str9, "管理员工具");
            this.IsLoadChilderMenuList("管理员工具", navbar);
        }

        // Each menu row adds a group named by "菜单名称" and captioned from the language column, then
        // fills it.
        foreach (DataRow row in this.MenuListDs.Tables[0].Rows)
        {
            string strTitle = row["菜单名称"].ToString();
            this.ac.AddSubItem();
            navbar.Groups.Add(row[this._Language].ToString(), strTitle);
            this.IsLoadChilderMenuList(strTitle, navbar);
            // The item count is checked, not the fill method's return value. Example: groups sit
            // at 0 to 3 and this one is added at 4; the fill leaves it empty and moves groupIndex
            // to 5; removing it and decrementing gives 4, which is where the next group will land.
            if (navbar.Groups.FindByName(strTitle).Items.Count < 1)
            {
                this.groupIndex--;
                navbar.Groups.Remove(navbar.Groups.FindByName(strTitle));
            }
        }
        string str10 = this.clientlang.GetLanguageCaption(0x95);
        navbar.Groups.Add(str10, "帮助");

        this.IsLoadChilderMenuList("帮助", navbar);
        // These groups are filled through the returned group object, so groupIndex is not moved
        // for them. Each group's name and caption are both the FunName attribute.
        foreach (XmlNode node in MinoLix.Util.Xml.XmlOperator.GetNodeList(this._NavFunList, "FunList"))
        {
            this.ac.AddSubItem();
            NavBarGroup group = navbar.Groups.Add(node.Attributes["FunName"].Value, node.Attributes["FunName"].Value);
            // The items go straight into the group just added. Every child node needs an "href"
            // attribute or this throws.
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                group.Items.Add(node.ChildNodes[i].InnerText, node.ChildNodes[i].Attributes["href"].Value + "||", this.imgUrl);
            }
        }
        // Collapses every group, then opens only index 0, which is the "常用功能" group added first.
        foreach (NavBarGroup group2 in navbar.Groups)
        {
            group2.Expanded = false;
        }

        if (navbar.Groups.Count > 0)
        {
            navbar.Groups[0].Expanded = true;
        }
    }

    /// <summary>
    /// Fills the group at groupIndex according to its name. Three fixed names get their own item
    /// sets; any other name is treated as a menu title whose functions come from ModuleListDataSet.
    /// Every branch advances groupIndex at least once. Item values are pipe-separated: for example
    /// function 101 with name "X" becomes "101|X|X". The result is true only from the default
    /// branch, when some function passed the rights check or the title is "系统".
    /// </summary>
    private bool IsLoadChilderMenuList(string strTitle, DevExpress.Web.ASPxNavBar navbar)
    {
        bool flag = false;
        switch (strTitle)
        {
            case "常用功能":
                {
                    string caption = this.clientlang.GetLanguageCaption(200001);
                    navbar.Groups[this.groupIndex].Items.Add(caption, "配置常用功能||", this.imgUrl);
                    caption = this.clientlang.GetLanguageCaption(0xe0);
                    // Uses the user's shortcut configuration, falling back to the "Admin"
                    // configuration when the user has no rows.
                    System.Data.DataSet shortcut = new EMShortcutFunConfigBiz().GetShortcutData(this._UserCode);
                    if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(shortcut))
                        shortcut = new EMShortcutFunConfigBiz().GetShortcutData("Admin");
                    EntitySet<MinoLix.EMData.PopedomOperate> popedomOperateSet = null;
                    // Permission records come from the per-session cache key built from
                    // EMSessionID.
                    client.LoadPersonalData<MinoLix.EMData.PopedomOperate>("Popedom" + this.EMSessionID, out popedomOperateSet);
                    // Rows flagged IsShortcutFun=1 become items of the shortcut group. Rows
                    // flagged IsShortcutAdd=1 are handled further down.
                    DataRow[] rowArray = shortcut.Tables[0].Select("IsShortcutFun=1");
                    foreach (DataRow rowShortcutFun in rowArray)
                    {
                        int funCode = int.Parse(rowShortcutFun["FunCode"].ToString());
                        FunCode = funCode;
                        // Eleven fixed function codes are skipped when the evaluate setting is
                        // VERCoopNoEvaluate. The same list is repeated in the quick-add loop and
                        // in the default branch, so a change to it has to be made in all three
                        // places.
                        if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVerEvaluate() == MinoLix.Translate.TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate
                            && (FunCode == 543 || FunCode == 544 || FunCode == 545
                                 || FunCode == 548 || FunCode == 549 || FunCode == 539
                                 || FunCode == 538 || FunCode == 542
                                 || FunCode == 540 || FunCode == 541 || FunCode == 551))
                            continue;
                        DataRow[] moduleRow = ModuleListDataSet.Tables[0].Select("功能编号=" + funCode);
                        if (moduleRow.Length > 0)
                        {
                            // A function is hidden only when its module row exists and ShowInNav
                            // is non-null and false. A missing row or a null flag leaves it
                            // visible.
                            if (moduleRow[0]["ShowInNav"] != DBNull.Value && !Boolean.Parse(moduleRow[0]["ShowInNav"].ToString()))
                                continue;
                        }
                        // With no permission record the function is left out. With a record, at
                        // least one of the seven rights must be set.
                        PopedomOperate popedomOperate = popedomOperateSet.FindFirst("FunctionID", funCode);
                        if (popedomOperate != null)
                        {
                            if (popedomOperate.Add || popedomOperate.Browse
                                || popedomOperate.Complement || popedomOperate.Delete
                                || popedomOperate.Modify || popedomOperate.Output || popedomOperate.Sum)
                            {
                                string funName = rowShortcutFun[this._Language].ToString();
                                navbar.Groups[this.groupIndex].Items.Add(funName, rowShortcutFun["FunCode"] + "|" + funName + "|" + funName, this.imgUrl);
                            }
                        }
                    }
                    // Moves past the shortcut group so that the optional quick-add group is filled
                    // at the next index.
                    this.groupIndex++;
                    rowArray = shortcut.Tables[0].Select("IsShortcutAdd=1");
                    // With no quick-add rows, no group is added and groupIndex has advanced only
                    // once.
                    if (rowArray.Length <= 0)
                    {
                        break;
                    }
                    // This group's caption is a fixed string and is not taken from the language
                    // table.
                    navbar.Groups.Add("快速增加", "快速增加");
                    foreach (DataRow rowShortcutFun11 in rowArray)
                    {
                        int funCode = int.Parse(rowShortcutFun11["FunCode"].ToString());
                        FunCode = funCode;
                        if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVerEvaluate() == MinoLix.Translate.TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate
                            && (FunCode == 543 || FunCode == 544 || FunCode == 545
                                 || FunCode == 548 || FunCode == 549 || FunCode == 539
                                 || FunCode == 538 || FunCode == 542
                                 || FunCode == 540 || FunCode == 541 || FunCode == 551))
                            continue;
                        DataRow[] moduleRow = ModuleListDataSet.Tables[0].Select("功能编号=" + funCode);
                        if (moduleRow.Length > 0)
                        {
                            if (moduleRow[0]["ShowInNav"] != DBNull.Value && !Boolean.Parse(moduleRow[0]["ShowInNav"].ToString()))
                                continue;
                        }
                        PopedomOperate popedomOperate = popedomOperateSet.FindFirst("FunctionID", funCode);
                        if (popedomOperate != null)
                        {
                            // Only the Add right counts here. The value takes the form
                            // "code|Add|name" and the item uses its own icon.
                            if (popedomOperate.Add)
                            {
                                string imgNewUrl = "../Images/add.gif";
                                string funName = rowShortcutFun11[this._Language].ToString();
                                navbar.Groups[this.groupIndex].Items.Add(funName, rowShortcutFun11["FunCode"] + "|Add|" + funName, imgNewUrl);
                            }
                        }
                    }
                    // Second advance, past the quick-add group.
                    this.groupIndex++;
                    break;
                }
            case "管理员工具":
                {
                    // Admin module rows are listed without the version, ShowInNav or rights
                    // checks.
                    DataSet curMenuFuns = NavMenuBL.GetEMAdminModuleListDataSet();

                    foreach (DataRow row in curMenuFuns.Tables[0].Rows)
                    {

                        string FunName = row["功能名称"].ToString();
                        navbar.Groups[this.groupIndex].Items.Add(FunName, row["功能编号"].ToString() + "|" + FunName + "|" + FunName, this.imgUrl);
                    }

                    // The two extra items are left out when the UserCompanyCode app setting equals
                    // one specific code. The signature item also requires the VERCoopSign setting.
                    if (System.Configuration.ConfigurationManager.AppSettings["UserCompanyCode"] != "ALNELIO")
                    {
                        if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVerSign() == MinoLix.Translate.TranslateVer.EMTranslateVerSignControlls.VERCoopSign)
                            navbar.Groups[this.groupIndex].Items.Add(this.clientlang.GetLanguageCaption(9810102), "维护电子签章|维护电子签章|维护电子签章", this.imgUrl);
                        navbar.Groups[this.groupIndex].Items.Add("工作流辅助设置", "工作流权限|工作流权限|工作流权限", this.imgUrl);
                    }
                    // The refresh-cache item is added in every case, last in the group.
                    navbar.Groups[this.groupIndex].Items.Add(this.clientlang.GetLanguageCaption(9810103), "刷新缓存|刷新缓存|刷新缓存", this.imgUrl);
                    this.groupIndex++;
                    break;
                }
            case "帮助":
                {
                    // Seven fixed items, each with its label repeated three times as the value.
                    navbar.Groups[this.groupIndex].Items.Add(this.clientlang.GetLanguageCaption(220), "关于|关于|关于", this.imgUrl);
                    navbar.Groups[this.groupIndex].Items.Add(this.clientlang.GetLanguageCaption(0x95), "帮助|帮助|帮助", this.imgUrl);
                    navbar.Groups[this.groupIndex].Items.Add(this.clientlang.GetLanguageCaption(0xde), "Flash演示|Flash演示|Flash演示", this.imgUrl);
                    navbar.Groups[this.groupIndex].Items.Add(this.clientlang.GetLanguageCaption(0xe2), "邮编区号|邮编区号|邮编区号", this.imgUrl);
                    navbar.Groups[this.groupIndex].Items.Add(this.clientlang.GetLanguageCaption(0xdf), "在线员工|在线员工|在线员工", this.imgUrl);
                    navbar.Groups[this.groupIndex].Items.Add(this.clientlang.GetLanguageCaption(0xe1), "计算器|计算器|计算器", this.imgUrl);
                    navbar.Groups[this.groupIndex].Items.Add(this.clientlang.GetLanguageCaption(0xe3), "日历|日历|日历", this.imgUrl);
                    this.groupIndex++;
                    break;
                }
            default:
                {
                    // This instance is replaced by the out parameter on the next line.
                    var entitySet = new EntitySet<MinoLix.EMData.PopedomOperate>();
                    client.LoadPersonalData<MinoLix.EMData.PopedomOperate>("Popedom" + this.EMSessionID, out entitySet);
                    // The menu title is matched against the "菜单名称" column of the module rows.
                    DataRow[] dtrFunlist = this.ModuleListDataSet.Tables[0].Select("菜单名称='" + strTitle + "'");
                    foreach (DataRow row in dtrFunlist)
                    {
                        FunCode = int.Parse(row["功能编号"].ToString());
                        // This negates the shortcut exclusion: a row passes unless the setting is
                        // VERCoopNoEvaluate and its code is in the eleven-code list.
                        if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVerEvaluate() != MinoLix.Translate.TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate ||
                            (FunCode != 543 && FunCode != 544 && FunCode != 545
                                 && FunCode != 548 && FunCode != 549 && FunCode != 539
                                 && FunCode != 538 && FunCode != 542
                                 && FunCode != 540 && FunCode != 541 && FunCode != 551))
                        {
                            // Further setting-dependent exclusions follow: code 332 when
                            // NoFormatDraft, code 131 for three version values, and codes 408 and
                            // 410 when NoBudgetControlls.
                            if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVerFormatDraft() == MinoLix.Translate.TranslateVer.EMTranslateVerFormatDraft.NoFormatDraft && 332 == int.Parse(row["功能编号"].ToString()))
                            {
                                continue;
                            }
                            if ((MinoLix.Translate.TranslateVer.GetCurrentTranslateVer() == MinoLix.Translate.TranslateVer.EMTranslateVer.EMV10BSCoopNoFixedWF ||
                                MinoLix.Translate.TranslateVer.GetCurrentTranslateVer() == MinoLix.Translate.TranslateVer.EMTranslateVer.EMV10BSCoopNoFixedWFandFAC ||
                                MinoLix.Translate.TranslateVer.GetCurrentTranslateVer() == MinoLix.Translate.TranslateVer.EMTranslateVer.EMV10BSCoopNoWFandFAC)
                                && int.Parse(row["功能编号"].ToString()) == 131)
                            {
                                continue;
                            }
                            if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVerBudgetControlls() == MinoLix.Translate.TranslateVer.EMTranslateVerBudgetControlls.NoBudgetControlls
                                           && (int.Parse(row["功能编号"].ToString()) == 408 ||
                                           int.Parse(row["功能编号"].ToString()) == 410))
                            {
                                continue;
                            }
                            //判断是否在导航中显示
                            DataRow[] moduleRow = ModuleListDataSet.Tables[0].Select("功能编号=" + FunCode);
                            if (moduleRow.Length > 0)
                            {
                                if (moduleRow[0]["ShowInNav"] != DBNull.Value && !Boolean.Parse(moduleRow[0]["ShowInNav"].ToString()))
                                    continue;
                            }
                            var op = entitySet.FindFirst("FunctionID", int.Parse(row["功能编号"].ToString()));
                            if (op != null)
                            {
                                if (op.Add || op.Browse || op.Complement || op.Delete || op.Modify || op.Output || op.Sum)
                                {
                                    string caption;
                                    // Any language other than "English" or "FanTi" uses the
                                    // Chinese name column.
                                    if (this._Language == "English")
                                    {
                                        caption = row["英文功能名称"].ToString();
                                    }
                                    else if (this._Language == "FanTi")
                                    {
                                        caption = row["繁体功能名称"].ToString();
                                    }
                                    else
                                    {
                                        caption = row["中文功能名称"].ToString();
                                    }
                                    // The flag is set once the rights check passes, even if the
                                    // management-level check below then hides the item.
                                    flag = true;

                                    // Cached module entry for the code. It supplies the per-level
                                    // usage flags read in the switch below.
                                    var moduleModel = client.SysModuleList.FindFirst("FunctionID", Convert.ToInt32(row["功能编号"]));
                                    bool _Isbyqx = false;
                                    string strManageLevel = "";
                                    if (this.CurrentUserInfo != null)
                                    {
                                        strManageLevel = CurrentUserInfo.strManageLevel == null ? "" : CurrentUserInfo.strManageLevel;
                                    }
                                    // The three known levels each map to their own module flag. An
                                    // empty level, including the case of no CurrentUserInfo,
                                    // allows the item.
                                    switch (strManageLevel)
                                    {
                                        case "决策层":
                                            _Isbyqx = moduleModel.AllowDecisionUse;
                                            break;
                                        case "管理层":
                                            _Isbyqx = moduleModel.AllowFugleUse;
                                            break;
                                        case "执行层":
                                            _Isbyqx = moduleModel.AllowExecUse;
                                            break;
                                        default:           //如果没有则显示权限
                                            _Isbyqx = true;
                                            break;
                                    }
                                    if (_Isbyqx)          //判断权限
                                    {
                                        // The optional add entry is placed before the function's
                                        // own item.
                                        CreatFunAddBarItem(row, caption, navbar, op);
                                        // The middle field is the row's "功能名称", not the translated
                                        // caption.
                                        navbar.Groups[this.groupIndex].Items.Add(caption, row["功能编号"] + "|" + row["功能名称"] + "|" + caption, this.imgUrl);
                                    }
                                }
                            }
                        }
                    }
                    // "系统" gets three fixed items after its functions. The change-password item is
                    // left out when EMCommonConst.UserCompanyCode equals one specific code.
                    if (strTitle == "系统")
                    {
                        if (EMCommonConst.UserCompanyCode != "BRINOZO")
                            navbar.Groups[this.groupIndex].Items.Add(this.clientlang.GetLanguageCaption(406), "修改密码|修改密码|修改密码", this.imgUrl);
                        navbar.Groups[this.groupIndex].Items.Add(this.clientlang.GetLanguageCaption(0x195), "个性配置|个性配置|个性配置", this.imgUrl);
                        navbar.Groups[this.groupIndex].Items.Add("配置自动审核人", "配置自动审核|配置自动审核|配置自动审核", this.imgUrl);
                        flag = true;
                    }

                    // One advance for every menu group, including groups that CreateFunNav removes
                    // afterwards.
                    this.groupIndex++;
                    break;
                }
        }
        return flag;
    }

    /// <summary>
    /// Adds an add entry only when the module's exec mode is "录入数据", the user has the Add right and
    /// "允许新增作为菜单项" is true. The caption comes from "新增菜单名称", falling back to "新增" + title when that
    /// is null or blank. Example: title "X" with a null name gives caption "新增X" and value
    /// "code|Add|新增X".
    /// </summary>
    private void CreatFunAddBarItem(System.Data.DataRow moduleDr, string sfunTitle, DevExpress.Web.ASPxNavBar navbar, MinoLix.EMData.PopedomOperate Op)
    {
        string strExecMode = moduleDr["执行模式"].EMToString();
        if (strExecMode == "录入数据")
        {
            string iFunctionID = moduleDr["功能编号"].ToString();
            bool isAddMenu = (moduleDr["允许新增作为菜单项"] != DBNull.Value) && Convert.ToBoolean(moduleDr["允许新增作为菜单项"]);
            if (Op.Add)
            {
                if (isAddMenu)
                {
                    string addcaption = (moduleDr["新增菜单名称"] == DBNull.Value) ? "新增" + sfunTitle : moduleDr["新增菜单名称"].ToString();
                    if (string.IsNullOrWhiteSpace(addcaption))
                    {
                        addcaption = "新增" + sfunTitle;
                    }
                    navbar.Groups[this.groupIndex].Items.Add(addcaption, iFunctionID + "|Add|" + addcaption, this.imgUrl);
                }
            }
        }
    }

}

/// <summary>
/// Rewrites the captions of SourceData's first table for the function code and language given to
/// the constructor. A cache container is needed for both instance methods.
/// </summary>
public class TranslateDataSet
{
    private System.Data.DataSet sourcedata;

    private int funcode;

    /// <summary>
    /// Used as a column name of the config table in TranslateBaseView and as a switch value in
    /// TranslateBaseView1.
    /// </summary>
    private string strLanguage = "Chinese";

    private MinoLix.EMData.SysBaseViewFindConfig[] sbvfcs;

    /// <summary>
    /// Handed to a new EMClientDataCache on each translate call.
    /// </summary>
    private object cacheContainer;

    private string _tableName;

    public System.Data.DataSet SourceData
    {
        get
        {
            return this.sourcedata;
        }
        set
        {
            this.sourcedata = value;
        }
    }

    public int FunCode
    {
        get
        {
            return this.funcode;
        }
        set
        {
            this.funcode = value;
        }
    }

    public string Language
    {
        get
        {
            return this.strLanguage;
        }
        set
        {
            this.strLanguage = value;
        }
    }

    public MinoLix.EMData.SysBaseViewFindConfig[] Sbvfcs
    {
        get
        {
            return this.sbvfcs;
        }
        set
        {
            this.sbvfcs = value;
        }
    }

    public object CacheContainer
    {
        get
        {
            return this.cacheContainer;
        }
        set
        {
            this.cacheContainer = value;
        }
    }

    public string TableName
    {
        get { return this._tableName; }
        set { this._tableName = value; }
    }

    public TranslateDataSet(System.Data.DataSet _sourceData, int _funCode, string _language, object DataCacheContainer)
    {
        this.SourceData = _sourceData;
        this.funcode = _funCode;
        this.Language = _language;
        this.CacheContainer = DataCacheContainer;
    }

    /// <summary>
    /// Does nothing when the language set has no rows. Otherwise each column is matched by
    /// ColumnName against "FieldName", the first match supplies "FieldCaption", and unmatched
    /// columns keep their caption.
    /// </summary>
    public static void ModifyDataSetCaption_Language(System.Data.DataSet sourceDS, System.Data.DataSet languageDS)
    {
        if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(languageDS))
        {
            return;
        }

        for (int i = 0; i < sourceDS.Tables[0].Columns.Count; i++)
        {
            System.Data.DataRow[] rowArray = languageDS.Tables[0].Select("FieldName='" + sourceDS.Tables[0].Columns[i].ColumnName + "'");
            if (rowArray.Length > 0)
            {
                sourceDS.Tables[0].Columns[i].Caption = rowArray[0]["FieldCaption"].ToString();
            }
        }
    }

    /// <summary>
    /// Changes the captions in place and returns the same DataSet instance. Nothing changes when
    /// the cache has no config for funcode.
    /// </summary>
    public System.Data.DataSet TranslateBaseView()
    {
        DataTable dtTemp = sourcedata.Tables[0];
        EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
        clientCache.DataCacheContainer = this.cacheContainer;
        SysBaseViewFindConfig songFind = clientCache.SysBaseViewFindConfig.FindFirst("GNID", funcode);
        if (songFind != null)
        {
            DataSet languageDS = clientCache.SysBaseViewFindConfig.FindAllToDataSet("GNID", funcode);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(languageDS))
            {
                DataTable languageDt = languageDS.Tables[0];
                foreach (System.Data.DataColumn colTmp in dtTemp.Columns)
                {
                    // Matches against the current Caption, which for a DataColumn defaults to
                    // ColumnName when unset, so a second run compares against already translated
                    // captions.
                    System.Data.DataRow[] drs = languageDt.Select("字段名称='" + colTmp.Caption + "'");
                    if (drs.Length > 0)
                        colTmp.Caption = drs[0][Language].ToString(); 
                }
            }
        }

        return this.SourceData;
    }

    /// <summary>
    /// Matches each column's Caption against every config entry's FieldCaption. An unknown language
    /// falls back to Chinese. The inner loop does not stop on a match, so later entries are
    /// compared against the newly set caption.
    /// </summary>
    public System.Data.DataSet TranslateBaseView1()
    {
        DataTable dtTemp = sourcedata.Tables[0];
        EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
        clientCache.DataCacheContainer = this.cacheContainer;
        MinoLix.EMData.SysBaseViewFindConfig[] Norecord = clientCache.SysBaseViewFindConfig.FindAll("GNID", funcode);
        foreach (System.Data.DataColumn colTmp in dtTemp.Columns)
        {
            foreach (MinoLix.EMData.SysBaseViewFindConfig model in Norecord)
            {
                if (colTmp.Caption == model.FieldCaption)
                {
                    switch (Language)
                    {
                        case "Chinese":
                            colTmp.Caption = model.Chinese;
                            break;
                        case "English":
                            colTmp.Caption = model.English;
                            break;
                        case "FanTi":
                            colTmp.Caption = model.FanTi;
                            break;
                        default:
                            colTmp.Caption = model.Chinese;
                            break;
                    }

                }
            }
        }
        return this.SourceData;
    }
}
