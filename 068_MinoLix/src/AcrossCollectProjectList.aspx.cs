/*
 * Shows the list of saved cross-summary schemes together with an edit area for a scheme's name,
 * public flag and description. Page_Load runs InitUI, which fills the localized labels and writes
 * some of them into the label divs. InitJsVar then registers the script-side messages. Finally,
 * Page_Load stores the page GUID in a hidden field and builds the scheme grid through
 * AcrossCollectHelper before adding the grid's markup and scripts to the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

/// <summary>
/// 用 途：交叉汇总方案列表界面
/// </summary>
public partial class EMSoft_DataController_AcrossCollect_AcrossCollectProjectList : EMSessionPage
{
    #region 全局变量

    AccessROServer link = new AccessROServer();     //服务连接

    public string strAdd;                           // 增加
    public string strModify;                        // 修改
    public string strDelete;                        // 删除
    public string strSearchDescription;             //方案查找
    public string strChangeProject;                 //选择方案
    public string strClose;                         // 关闭
    public string strProjectName;                   //方案名称
    public string strPublicMark;                    //公开标志
    public string strSave;                          //保存                
    public string strNoGroupType;                   //方案查找		
    
    #endregion

    #region HTML控件
    /// <summary>
    /// Carries this page's GUID to the client, set in Page_Load before the grid is built.
    /// </summary>
    protected HtmlInputHidden txtGUID;                 //一次打开页面的唯一GUID

    protected HtmlGenericControl DivGrid;          //查询Grid
    protected HtmlGenericControl divDescription;    //方案简介

    //编辑
    protected HtmlTextArea SchemeDescription;    //方案查找
    protected HtmlInputHidden txtCurrentCode;   //按分组节点查找
    protected HtmlGenericControl div_SchemaNameLab;    //方案名称描述
    protected HtmlInputText SchemeName;    //方案名称
    protected HtmlGenericControl div_PulicCodeLab;    //公开标志描述
    protected HtmlInputCheckBox OpenMark; //公开标志
    protected HtmlGenericControl div1;
    protected HtmlInputCheckBox chkcommonMark;
    protected HtmlGenericControl div_SchemaDetailLab;  //方案简单描述
    protected HtmlTextArea Description; //方案简单描述
    /// <summary>
    /// Holds which mode opened the edit area, add or modify.
    /// </summary>
    protected HtmlInputHidden OpenType; //记录是以那种方式打开出编辑界面的，添加、修改

    #endregion
    /// <summary>
    /// 用于初始化UI汉语语言
    /// </summary>
    public void InitUI()
    {
        GetEMLanguage(102, out strAdd, out strAdd);                // 增加描述
        GetEMLanguage(104, out strModify, out strModify);          // 修改
        GetEMLanguage(106, out strDelete, out strDelete);          // 删除
        // Id 419 is loaded here for the description div and again below, where the same text is
        // shown with a trailing colon as the description label.
        GetEMLanguage(419, out strSearchDescription, out strSearchDescription); //方案查找
        divDescription.InnerText = strSearchDescription;
        GetEMLanguage(385, out strChangeProject, out strChangeProject);        // 选择方案
        GetEMLanguage(124, out strClose, out strClose);                         // 关闭
        GetEMLanguage(380, out strProjectName, out strProjectName);             //方案名称
        // A colon is appended so the label reads like "name:" before its input.
        div_SchemaNameLab.InnerText = strProjectName + ":";
        GetEMLanguage(382, out strPublicMark, out strPublicMark);               //公开标志
        div_PulicCodeLab.InnerText = strPublicMark + ":";
        GetEMLanguage(419, out strSearchDescription, out strSearchDescription); //方案查找
        div_SchemaDetailLab.InnerText = strSearchDescription + ":";
        GetEMLanguage(101, out strSave, out strSave);                           //保存
        GetEMLanguage(124, out strClose, out strClose);                         //关闭
    }
    /// <summary>
    /// 用于初始化JS语言
    /// </summary>
    public void InitJsVar()
    {
        //先获取需要语言，然后才能生成 js
        MinoLix.Language.LanguageBase languageDS = new MinoLix.Language.LanguageBase();
        // Each id is paired with a default text. These entries become JavaScript variables used
        // for the scheme list's confirmations and checks.
        languageDS.Add(140019, "您没有设置方案!");              //"您没有设置方案!"
        languageDS.Add(983, "操作成功");
        languageDS.Add(984, "操作失败");
        languageDS.Add(455,"请选择方案!");

        languageDS.Add(600, "您确定删除该记录吗?");

        languageDS.Add(446, "方案名称不能为空");

        RegisterLanguageVariableOperator registerVar = new
             RegisterLanguageVariableOperator(languageDS, this.UILanguageEntity, Language);
        // The GUID key keeps this block distinct from any other block registered under
        // typeof(string).
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), registerVar.GetJsVarList());
    }
    /// <summary>
    /// 在控件装入到页面之后
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        InitUI();
        InitJsVar();
        txtGUID.Value = GUID;
        GetAcrossCollectProjectList();
    }
    /// <summary>
    /// 获取统计数据
    /// </summary>
    private void GetAcrossCollectProjectList()
    {
        // The helper gets the function code, user and key field. Its language settings are
        // assigned on the next lines, before GetEmGrid is called.
        AcrossCollectHelper helper = new AcrossCollectHelper(EMModuleInfo.FunCode, UserID, EMModuleInfo.KeyField);
        helper.UILanguageEntity = this.UILanguageEntity;
        helper.Language = Language;
        MilaVan.EMGrid emGrid = helper.GetEmGrid(336, 180);
        // The grid's outer div is added inside DivGrid, so the grid renders in that container.
        DivGrid.Controls.Add(emGrid.FatherDiv);
        emGrid.ClientScript = this.ClientScript;
        emGrid.RegScrollJs();
        // Passing true makes ASP.NET wrap the grid script in script tags.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
    }
}
