/*
 * Lists the saved group or advanced-search schemes for a module and preloads the first one into an
 * edit panel. Page_Load reads the scheme type from the query string. It then fills localized
 * labels, registers a language variable, and includes the client script that matches that type.
 * Next it builds the scheme grid with the same type and copies the first row's number, description
 * and flags into the form controls. The schemeType field is shared between the query-string read,
 * the script choice and the grid query, so it must be set first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Language;
using MinoLix.Javascript;
using MilaVan;
using MinoLix.Util.DS;

public partial class GroupOrAdvSearchSchemeList : EMSessionPage
{
    #region 页面设置和初始化
    #region 属性
    /// <summary>
    /// Holds the raw "schemeType" query-string value; it is null when the parameter is absent.
    /// </summary>
    private string schemeType;
    public string SchemeType
    {
        get { return schemeType; }
        set { schemeType = value; }
    }
    #endregion

    #region 字符变量
    //GridHead部分的语言
    public string strAdd;
    public string strModify;
    public string strDelete;
    public string strSearchDescription;
    public string strChangeProject;
    public string strClose;
    public string strProjectName;
    public string strPublicMark;
    public string strSave;
    public string strNoGroupType;
    #endregion

    #region 私有方法
    /// <summary>
    /// 初始化语言
    /// </summary>
    public void InitUI()
    {
        string strLanguage;
        this.GetEMLanguage(102, out strAdd, out strLanguage);
        this.GetEMLanguage(104, out strModify, out strLanguage);
        this.GetEMLanguage(106, out strDelete, out strLanguage);
        this.GetEMLanguage(419, out strSearchDescription, out strLanguage);
        // The description div takes the text from this first lookup, because strSearchDescription
        // is overwritten by a later lookup that labels the detail field.
        this.divDescription.InnerText = strSearchDescription;
        this.GetEMLanguage(385, out strChangeProject, out strLanguage);
        this.GetEMLanguage(124, out strClose, out strLanguage);
        this.GetEMLanguage(380, out strProjectName, out strLanguage);
        // Field labels get a trailing colon appended to the localized text.
        this.div_SchemaNameLab.InnerText = strProjectName + ":";
        this.GetEMLanguage(382, out strPublicMark, out strLanguage);
        this.div_PulicCodeLab.InnerText = strPublicMark + ":";
        this.GetEMLanguage(383, out strSearchDescription, out strLanguage);
        this.div_SchemaDetailLab.InnerText = strSearchDescription + ":";
        this.GetEMLanguage(101, out this.strSave, out this.strSave);
        this.GetEMLanguage(124, out this.strClose, out this.strClose);
    }

    /// <summary>
    /// 初始化语言js变量
    /// </summary>
    public void InitJsVar()
    {
        MinoLix.Language.LanguageBase vLanguage = new MinoLix.Language.LanguageBase();

        // Registers the "no scheme set" message as a client-side language variable for the scheme
        // scripts.
        vLanguage.Add(140019, "您没有设置方案!");
        RegisterLanguageVariableOperator vOperator
            = new RegisterLanguageVariableOperator(vLanguage, UILanguageEntity, Language);
        // A new Guid key per call keeps this block distinct from the other blocks registered on
        // the page.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(),
            vOperator.GetJsVarList());
    }
    #endregion
    #endregion
    #region 页面动作
    /// <summary>
    /// 页面加载
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The scheme type is read before the methods below use it; an absent parameter leaves it
        // null.
        this.SchemeType = Request.QueryString["schemeType"];
        this.InitUI();
        this.InitJsVar();
        this.RegisterSpecialFuncJs();

        SchemeVindHelperBase helper = new SchemeVindHelperBase();

        // The grid's contents depend on schemeType, and its DataSet is read back right after to
        // prefill the edit controls.
        EMGrid emGrid = helper.GetEMGrid(UserID, EMModuleMain.EMModuleInfo.ViewName, schemeType, EMModuleMain.EMModuleInfo.KeyField);
        this.DivGrid.Controls.Add(emGrid.FatherDiv);
        DataSet SchemeDS = emGrid.SourceData;
        this.SetCurrentCodeControlVal(SchemeDS);
        emGrid.ClientScript = this.ClientScript;
        emGrid.RegScrollJs();
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
        txtGUID.Value = this.GUID;
    }
    #endregion
    #region 类内方法

    /// <summary>
    /// 根据不同的方案类型注册不同的Js
    /// </summary>
    private void RegisterSpecialFuncJs()
    {
        // Only "AdvSearchScheme" and "GroupScheme" set a table name and include a script;
        // "FastSearchScheme", null and any other value register nothing. Both includes share one
        // key, which is harmless because only one of them runs per request.
        switch (this.SchemeType)
        {
            case "FastSearchScheme":
                break;
            case "AdvSearchScheme":
                this.txtTabname.Value = "EMCommonQuery";
                this.ClientScript.RegisterClientScriptInclude(typeof(string), "AdvSearchSchemeVindJs", "../Js/AdvSearchAndGroup/AdvSearchSchemeVind.js");
                break;
            case "GroupScheme":
                this.txtTabname.Value = "EMCommonGroupConfig";
                this.ClientScript.RegisterClientScriptInclude(typeof(string), "AdvSearchSchemeVindJs", "../Js/AdvSearchAndGroup/GroupSchemeVind.js");
                break;
        }
    }

    /// <summary>
    /// 设置当前编号
    /// </summary>
    /// <param name="Scheme"></param>
    public void SetCurrentCodeControlVal(DataSet Scheme)
    {
        // With no rows, all controls keep their markup defaults.
        if (!DataSetUtil.IsEmptyRows(Scheme))
        {
            txtCurrentCode.Value = Scheme.Tables[0].Rows[0]["编号"].ToString();
            SchemeDescription.Value = Scheme.Tables[0].Rows[0]["说明"].ToString();
            // A flag is checked only when the column is not DBNull and its text parses as true;
            // any non-null value must be the text True or False, in any case, or bool.Parse
            // throws.
            OpenMark.Checked =Scheme.Tables[0].Rows[0]["公开标志"] != System.DBNull.Value && bool.Parse(Scheme.Tables[0].Rows[0]["公开标志"].ToString());
            chkcommonUse.Checked = Scheme.Tables[0].Rows[0]["常用标志"] != System.DBNull.Value && bool.Parse(Scheme.Tables[0].Rows[0]["常用标志"].ToString()); 
        }
    }
    #endregion
}
