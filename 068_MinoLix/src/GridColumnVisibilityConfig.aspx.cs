/*
 * Builds the column visibility settings page for a grid. On each request, including postbacks, it
 * translates the labels and registers the client messages. It then sets up a data cache over
 * Application state and stores hidden values that describe how the page was opened. SetListBox
 * then builds two HTML option lists, one for hidden columns and one for shown columns. Three
 * configurations are possible: a detail grid opened from a 催办 module, a detail grid, or a main
 * grid. In every case the grid's key field is forced into the visible list, and each field's label
 * is looked up in cached configuration, falling back to the raw field name.
 */
using MilaVan;
using EMDataCache;
using MinoLix.EMData;
using MinoLix.Language;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using Mirono.DEO;
using Mirono.DEO.Typed;

public partial class ContractSoftWare_Config_GridColumnVisibilityConfig : EMSessionPage
{
    /// <summary>
    /// 客户端缓存
    /// </summary>
    private EMClientDataCache ECDC;

    #region 变量
    public string ConfigGridVisibleField = "";
    public string Save = "";
    public string Close = "";
    public string GridBindField = "";
    public string MoveRight = "";
    public string MoveLeft = "";
    public string GridShowField = "";
    public string SetTop = "";
    public string MovePr = "";
    public string MoveNext = "";
    public string MoveBottom = "";
    /// <summary>
    /// Filled by SetListBox with the option HTML for hidden and shown fields; they stay empty if
    /// SetListBox returns early.
    /// </summary>
    public string StrSelectInvisible = "";
    public string StrSelectvisible = "";
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Runs before the cache is created because it does not use it.
        InitalLanguage();
        ECDC = new EMClientDataCache();
        // The cache uses Application state as its container, so the cached configuration is shared
        // by all sessions.
        ECDC.DataCacheContainer = base.Application;
        HidGUID.Value = GUID;
        //详细记录，子从表页面打开配置。
        bool isDetail = bool.Parse(XmlParam.GetParamValue("IsDetail"));
        bool isVindicator = bool.Parse(XmlParam.GetParamValue("IsVindicator"));
        // Three outcomes. If IsVindicator is false and IsDetail is true, the page opens as Main,
        // type 1, with MainorDetail set to Detail. If both are false, it opens as Main, type 1,
        // and MainorDetail is left untouched. If IsVindicator is true, whatever IsDetail holds, it
        // opens as Detail, type 2, with the detail GUID.
        if (!isVindicator && isDetail != false)
        {
            this.OpenState.Value = "Main";
            this.PageType.Value = "1";
            this.MainorDetail.Value = "Detail";
        }
        else if (!isVindicator && !isDetail)
        {
            this.OpenState.Value = "Main";
            this.PageType.Value = "1";
        }
        else
        {
            this.OpenState.Value = "Detail";
            this.PageType.Value = "2";
            HidDetailGUID.Value = XmlParam.GetParamValue("VindicateDetailGUID");
        }
        // int.Parse throws on a missing or non-numeric ConfigFunCode.
        int ConfigFunction = int.Parse(XmlParam.GetParamValue("ConfigFunCode"));
        SetListBox(isDetail, isVindicator, ConfigFunction);
    }

    public void InitalLanguage()
    {
        base.GetEMLanguage(202, out this.ConfigGridVisibleField, out this.ConfigGridVisibleField);
        base.GetEMLanguage(101, out this.Save, out this.Save);
        base.GetEMLanguage(124, out this.Close, out this.Close);
        base.GetEMLanguage(129001, out this.GridBindField, out this.GridBindField);
        base.GetEMLanguage(129002, out this.MoveRight, out this.MoveRight);
        base.GetEMLanguage(129003, out this.MoveLeft, out this.MoveLeft);
        base.GetEMLanguage(129004, out this.GridShowField, out this.GridShowField);
        base.GetEMLanguage(324, out this.SetTop, out this.SetTop);
        base.GetEMLanguage(325, out this.MovePr, out this.MovePr);
        base.GetEMLanguage(326, out this.MoveNext, out this.MoveNext);
        base.GetEMLanguage(327, out this.MoveBottom, out this.MoveBottom);
        // The labels take the translated text fetched just above.
        this.Label1.Text = ConfigGridVisibleField;
        this.LabGridBindField.Text = GridBindField;
        this.LabGridShowField.Text = GridShowField;
        LanguageBase LanguageBase = new LanguageBase();
        #region 加入当前模块语言
        // These IDs carry default texts for the client script; the field-count limits they mention
        // are not checked anywhere in this page.
        LanguageBase.Add(129005, "网格字段已经超过10个，如果继续增加会影响速度，您要添加么？");
        LanguageBase.Add(129006, "网格字段已经超过15个，如果继续增加会影响速度，您要添加么？");
        LanguageBase.Add(129007, "字段配置最多允许20个字段！");
        LanguageBase.Add(129008, "该字段为关键字段，不可移除。");
        LanguageBase.Add(129009, "请选择字段！");
        LanguageBase.Add(129010, "配置完成，您确认要退出么？");
        #endregion

        RegisterLanguageVariableOperator LVOperator = new RegisterLanguageVariableOperator(LanguageBase, this.UILanguageEntity, Language);
        // This three-argument overload does not add script tags, so the output of GetJsVarList is
        // written exactly as returned. The fresh GUID key keeps it from replacing another block.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), LVOperator.GetJsVarList());

    }

    /// <summary>
    /// 设置列表框
    /// </summary>
    /// <param name="IsDetail"></param>
    /// <param name="IsVindicator"></param>
    private void SetListBox(bool IsDetail, bool IsVindicator, int ConfigFunction)
    {
        System.Text.StringBuilder strSelectInvisible = new System.Text.StringBuilder();
        System.Text.StringBuilder strSelectvisible = new System.Text.StringBuilder();
        if (IsVindicator)//催办功能模块的网格显示配置
        {
            // The 催办 branch always uses the detail configuration with iPage 2 and FunCode 0, and
            // takes the detail function code from the request.
            DetailGridColumnVisibilityConfig GCVC = new DetailGridColumnVisibilityConfig();
            GCVC.SysModuleListItems = ECDC.SysModuleList;
            GCVC.SysBaseViewFindConfigSet = ECDC.SysBaseViewFindConfig;
            GCVC.EMSysModuleDetailConfigSet = ECDC.EMSysModuleDetailConfig;
            GCVC.iPage = 2;
            GCVC.DetailFunCode = ConfigFunction;
            GCVC.FunCode = 0;
            GCVC.UserId = EMSessionBaseInfo.CurrentUserID;
            // In this branch the key field name comes from the configuration object itself, while
            // the other branch assigns it from EMModuleInfo.
            GridKey.Value = GCVC.GridKeyFieldName;
            List<string> VisibleFields = GCVC.VisibleFields;
            // For example, if the key field "ID" is missing from the visible list it is appended
            // at the end, and it is removed from the hidden list, so the user can never move it to
            // hidden.
            if (!VisibleFields.Contains(GCVC.GridKeyFieldName))
            {
                VisibleFields.Add(GCVC.GridKeyFieldName);
            }
            List<string> InvisibleFields = GCVC.InvisibleFields;
            if (InvisibleFields.Contains(GCVC.GridKeyFieldName))
            {
                InvisibleFields.Remove(GCVC.GridKeyFieldName);
            }
            // Labels here come from FormDetailGridUIControl rows whose EMGNID matches the detail
            // function code, matched on EMFieldName.
            EntitySet<FormDetailGridUIControl> GridFormConfigSet = ECDC.FormDetailGridUIControl.SelectEntitySet("EMGNID", GCVC.DetailFunCode);
            for (int i = 0; i < InvisibleFields.Count; i++)
            {
                // A field with no matching row is shown under its raw name. For example, a hidden
                // field "Amount" with no row becomes an option whose value and text are both
                // Amount.
                FormDetailGridUIControl OFSU = GridFormConfigSet.FindFirst("EMFieldName", InvisibleFields[i].ToString());
                if (OFSU != null)
                {
                    string text = OFSU.GetValue(Language).ToString();
                    strSelectInvisible.Append("<option value=\"" + InvisibleFields[i].ToString() + "\">" + text + "</option>");
                }
                else
                {
                    string text = InvisibleFields[i].ToString();
                    strSelectInvisible.Append("<option value=\"" + InvisibleFields[i].ToString() + "\">" + text + "</option>");
                }
            }
            StrSelectInvisible = strSelectInvisible.ToString();
            for (int i = 0; i < VisibleFields.Count; i++)
            {
                FormDetailGridUIControl OFSU = GridFormConfigSet.FindFirst("EMFieldName", VisibleFields[i].ToString());

                if (OFSU != null)
                {
                    string text = OFSU.GetValue(Language).ToString();
                    strSelectvisible.Append("<option value=\"" + VisibleFields[i].ToString() + "\">" + text + "</option>");
                }
                else
                {
                    string text = VisibleFields[i].ToString();
                    strSelectvisible.Append("<option value=\"" + VisibleFields[i].ToString() + "\">" + text + "</option>");
                }
            }
            StrSelectvisible = strSelectvisible.ToString();

        }
        else
        {
            //GridColumnVisibilityConfig实例化返回的是子表配置或是主表配置
            GridColumnVisibilityConfig GCVC = GridColumnVisibilityConfig.Create(IsDetail);
            GCVC.SysModuleListItems = ECDC.SysModuleList;
            GCVC.SysBaseViewFindConfigSet = ECDC.SysBaseViewFindConfig;
            GCVC.EMSysModuleDetailConfigSet = ECDC.EMSysModuleDetailConfig;
            EntitySet<SysBaseViewFindConfig> SBVFCOfFunCode;
            // The detail grid is opened with iPage 1, and its view configuration is looked up by
            // the detail function code from the request.
            if (IsDetail)
            {
                ((DetailGridColumnVisibilityConfig)GCVC).iPage = 1;
                ((DetailGridColumnVisibilityConfig)GCVC).DetailFunCode = ConfigFunction;
                SBVFCOfFunCode = GetSysBaseViewFindCOnfigByFunCode(((DetailGridColumnVisibilityConfig)GCVC).DetailFunCode);
                // When no configuration rows are found and no startup script is registered under
                // the key RemindIsConfig, an alert is registered and the method returns with both
                // option strings still empty.
                if (SBVFCOfFunCode == null || SBVFCOfFunCode.Items.Count == 0)
                {
                    if (this.Page.ClientScript.IsStartupScriptRegistered("RemindIsConfig") == false)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "RemindIsConfig", "alert('未在表SysBaseViewFindConfig里创建配置!');", true);
                        return;
                    }
                }
                ((DetailGridColumnVisibilityConfig)GCVC).TableName = SBVFCOfFunCode[0].ViewName;
                ((DetailGridColumnVisibilityConfig)GCVC).UserId = EMSessionBaseInfo.CurrentUserID;
                GCVC.GridKeyFieldName = EMModuleInfo.KeyField;
                GridKey.Value = GCVC.GridKeyFieldName;
            }
            else
            {
                // The view configuration is looked up by the current module's FunCode, while the
                // configuration object receives ConfigFunction from the request, and the two
                // values can differ.
                SBVFCOfFunCode = GetSysBaseViewFindCOnfigByFunCode(EMModuleInfo.FunCode);
                if (SBVFCOfFunCode == null || SBVFCOfFunCode.Items.Count == 0)
                {
                    if (this.Page.ClientScript.IsStartupScriptRegistered("RemindIsConfig") == false)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "RemindIsConfig", "alert('未在表SysBaseViewFindConfig里创建配置!');", true);
                        return;
                    }
                }
                GCVC.FunCode = ConfigFunction;
                GCVC.TableName = SBVFCOfFunCode[0].ViewName;
                GCVC.UserId = EMSessionBaseInfo.CurrentUserID;
                GCVC.GridKeyFieldName = EMModuleInfo.KeyField;
                GridKey.Value = GCVC.GridKeyFieldName;
            }
            List<string> VisibleFields = GCVC.VisibleFields;
            if (!VisibleFields.Contains(GCVC.GridKeyFieldName))
            {
                VisibleFields.Add(GCVC.GridKeyFieldName);
            }
            List<string> InvisibleFields = GCVC.InvisibleFields;
            if (InvisibleFields.Contains(GCVC.GridKeyFieldName))
            {
                InvisibleFields.Remove(GCVC.GridKeyFieldName);
            }
            for (int i = 0; i < InvisibleFields.Count; i++)
            {
                // Labels come from view configuration rows matched on the FieleName column, in the
                // session language; each matching row is looked up twice.
                if (SBVFCOfFunCode.FindFirst("FieleName", InvisibleFields[i].ToString()) != null)
                {
                    string text = SBVFCOfFunCode.FindFirst("FieleName", InvisibleFields[i].ToString()).GetValue(EMSessionBaseInfo.Language).ToString();
                    strSelectInvisible.Append("<option value=\"" + InvisibleFields[i].ToString() + "\">" + text + "</option>");
                }
                else
                {
                    string text = InvisibleFields[i].ToString();
                    strSelectInvisible.Append("<option value=\"" + InvisibleFields[i].ToString() + "\">" + text + "</option>");
                }
            }
            for (int i = 0; i < VisibleFields.Count; i++)
            {
                string text;
                if (SBVFCOfFunCode.FindFirst("FieleName", VisibleFields[i].ToString()) != null)
                {
                    text = SBVFCOfFunCode.FindFirst("FieleName", VisibleFields[i].ToString()).GetValue(EMSessionBaseInfo.Language).ToString();
                }
                else
                {
                    text = VisibleFields[i].ToString();
                }
                strSelectvisible.Append("<option value=\"" + VisibleFields[i].ToString() + "\">" + text + "</option>");
            }
            // Both option strings are assigned only at the end, so an early return above leaves
            // them empty.
            StrSelectInvisible = strSelectInvisible.ToString();
            StrSelectvisible = strSelectvisible.ToString();
        }
    }

    /// <summary>
    /// 根据功能模块号查询视图显示配置表信息
    /// </summary>
    private EntitySet<SysBaseViewFindConfig> GetSysBaseViewFindCOnfigByFunCode(int FunCode)
    {
        // Returns the cached view configuration rows whose GNID equals the given function code.
        return ECDC.SysBaseViewFindConfig.SelectEntitySet("GNID", FunCode);
    }
}
