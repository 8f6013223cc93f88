/*
 * Hosts the group summary step, rendering the group condition grid for the current module and
 * user. Every request loads the labels and client messages, sets Width and Height from the page
 * size, and stores the GUID. Only the first request builds a GroupConditionVindicator keyed by
 * function code, user id and "GroupCondition", the key the group condition dialog also reads. It
 * places the grid's container in DivGroupGrid and registers the grid's scripts. Hidden inputs pass
 * the grid size, user id and function code to the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MilaVan;
using MinoLix.Language;
using RalroRia.Webs.EntityClass;
public partial class GroupSummaryPage : BizPageWithTempDataStore
{
    #region 控件属性
    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden txtUserId;
    protected HtmlInputHidden txtFunCode;
    protected HtmlInputHidden hidWidth;
    protected HtmlInputHidden hidHeight;
    protected HtmlInputHidden hidSchemaID;

    protected HtmlGenericControl strong2;
    protected HtmlGenericControl DivGroupGrid;
    protected HtmlForm form1;
    #endregion

    #region 常量定义
    /// <summary>
    /// Public label strings for the markup; InitUI fills only some of them.
    /// </summary>
    public string strSetGroupCondition, strAdd, strModify, strDel, strClear, strSummaryProject, strPreStep, strNextStep, strSummaryProjectArea, strSetSummaryType;
    #endregion

    /// <summary>
    /// 宽度定义
    /// </summary>
    public int Width;
    /// <summary>
    /// 高度定义
    /// </summary>
    public int Height;

    /// <summary>
    ///初始化语言信息 
    /// </summary>
    public void InitUI()
    {
        String tmpBig;
        GetEMLanguage(EMEnum.EMLanguageFunction.GRID_GROUPCONDITION, out this.strSetGroupCondition, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.ADD, out this.strAdd, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.MODIFY, out this.strModify, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.DELETE, out this.strDel, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.CLEAR, out this.strClear, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.GRID_SUMMARYPROJECT, out this.strSummaryProject, out tmpBig);
        GetEMLanguage(EMEnum.EMLanguageFunction.GRID_GROUPCONDITION_PREVIOUSSTEP, out this.strPreStep, out tmpBig);//上一步
        GetEMLanguage(EMEnum.EMLanguageFunction.GRID_GROUPCONDITION_NEXTSTEP, out this.strNextStep, out tmpBig);//下一步
    }
    /// <summary>
    /// 初始化JS中语言信息
    /// </summary>
    public void InitJsVar()
    {
        LanguageBase JsLangDataTable = new LanguageBase();
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.SCHEMAFIELD_GROUP, "分组方案区");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.GRID_GROUPCONDITION_SETGROUPTYPE, "分组方式设置");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.ModNotEmpty, "请选择要修改的条件！");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.DelNotEmpty, "请选择要删除的条件!");
        JsLangDataTable.Add(EMEnum.EMLanguageFunction.GRID_GROUPCONDITION_ADDROW, "增加方案");
        RegisterLanguageVariableOperator vo = new RegisterLanguageVariableOperator(JsLangDataTable, this.UILanguageEntity,this.Language);
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), vo.GetJsVarList());
    }
    /// <summary>
    /// 页面装入时处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        InitUI();
        InitJsVar();
        // Width leaves an 18 pixel margin; with a PageWidth of 800 it is 782, and InitVindicator
        // then sizes the grid to 777.
        this.Width = this.PageWidth - 18;
        this.Height = this.PageHeight;

        this.txtGUID.Value = this.GUID;

        if (!this.Page.IsPostBack)
        {
            InitVindicator();

            this.txtUserId.Value = UserID;

            this.txtFunCode.Value = EMModuleInfo.FunCode.ToString();
        }
    }
    /// <summary>
    /// 初始化分组条件维护器并输出分组表格
    /// </summary>
    private void InitVindicator()
    {
        GroupConditionVindicator Gv = new GroupConditionVindicator(this.Language,
            this.Application, EMModuleInfo.FunCode, EMModuleInfo.ViewName);
        // This key must stay in step with GroupConditionVindPage, which loads its edit row from
        // the same temporary data.
        Gv.ApplicationKey = EMModuleInfo.FunCode.ToString() + this.UserID + "GroupCondition";
        Gv.FuncCode = EMModuleInfo.FunCode;
        Gv.ViewName = EMModuleInfo.ViewName;
        Gv.UserId = this.UserID;
        // The condition table is initialized before the grid is built from it.
        Gv.InitGroupConditionDataTable();

        Gv.UILanguageEntity = this.UILanguageEntity;

        int gridWidth = this.Width - 5;
        // The grid height leaves 138 pixels for the rest of the page; a Height of 600 gives 462.
        int gridHeight = this.Height - 138;
        EMGrid gd = Gv.GetEMGrid(gridWidth, gridHeight);

        this.hidWidth.Value = gridWidth.ToString();
        this.hidHeight.Value = gridHeight.ToString();

        this.DivGroupGrid.Controls.Add(gd.FatherDiv);
        // The grid's ClientScript is set before RegScrollJs and GetEMGridJs are called.
        gd.ClientScript = this.ClientScript;

        gd.RegScrollJs();
        // Passing true wraps the grid script in script tags, unlike the language variable block
        // registered in InitJsVar.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), gd.GetEMGridJs(),true);
    }
}
