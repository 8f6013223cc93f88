/*
 * Builds the advanced search page, which hosts two grids: one for query conditions and one for
 * sort order. Page_Load stores the module function code and page GUID in hidden fields. It then
 * resolves localized labels and registers client-side language variables on every request. Only on
 * the first load does it compute the grid size, build both grids and record the user id. Any
 * exception in that first-load block is logged, and the window is closed on the client through
 * Warning.
 */
using System;
using MinoLix.Language;
using MinoLix.Javascript;
using MilaVan;
using DevExpress.Web;
using EMPro.Search.Method;

public partial class AdvancedSearchPage : BizPageWithTempDataStore
{
    #region 语言项

    /// <summary>
    /// Localized label texts that InitUI fills on every request; the second output of each lookup
    /// is discarded.
    /// </summary>
    public string strSetSearchCondition;
    public string strAdd;
    public string strModify;
    public string strDel;
    public string strClear;
    public string strGo;
    public string strSearchAll;
    public string strSearchProject;
    public string strSortConfig;

    #endregion

    /// <summary>
    /// Grid area size, computed only on the first load; on postbacks both fields keep their default
    /// of 0.
    /// </summary>
    public int Width;
    public int Height;

    #region 页面加载和初始化

    /// <summary>
    /// 页面加载
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        txtFunCode.Value = this.EMModuleInfo.FunCode.ToString();
        txtGUID.Value = this.GUID;
        this.InitUI();
        this.InitJsVar();

        // Only the first-load setup is guarded, so failures in base.Page_Load, InitUI or InitJsVar
        // are not routed to Warning.
        try
        {
            if (this.Page.IsPostBack == false)
            {
                // Example: with PageWidth 1000 and PageHeight 700, Width is 990 and Height is 620,
                // and each grid then gets a height of 550.
                Width = PageWidth - 10;
                Height = PageHeight - 80;
                hidWidth.Value = Width.ToString();
                hidHeight.Value = Height.ToString();
                this.InitializeGrid("Search");
                this.InitializeGrid("Order");
                this.txtUserId.Value = this.UserID;
            }
        }
        catch (Exception ex)
        {
            this.Warning(ex);
        }
        
    }

    /// <summary>
    /// 初始化语言
    /// </summary>
    public void InitUI()
    {
        string strLanguage;
        this.GetEMLanguage(421, out strSetSearchCondition, out strLanguage);
        this.GetEMLanguage(102, out strAdd, out strLanguage);
        this.GetEMLanguage(104, out strModify, out strLanguage);
        this.GetEMLanguage(106, out strDel, out strLanguage);
        this.GetEMLanguage(192, out strClear, out strLanguage);
        this.GetEMLanguage(411, out strGo, out strLanguage);
        this.GetEMLanguage(408, out strSearchAll, out strLanguage);
        this.GetEMLanguage(102006, out strSearchProject, out strLanguage);
        this.GetEMLanguage(424, out strSortConfig, out strLanguage);

    }

    /// <summary>
    /// 初始化语言js变量
    /// </summary>
    public void InitJsVar()
    {
        // Each entry pairs a language id with its default Chinese text; the operator renders them
        // as JavaScript variables for the UI language.
        MinoLix.Language.LanguageBase vLanguage = new MinoLix.Language.LanguageBase();

        vLanguage.Add(1117, "查询条件设置");
        vLanguage.Add(1079, "请选择查询字段！");
        vLanguage.Add(1119, "查询排序设置");
        vLanguage.Add(102019, "查询方案设置");
        vLanguage.Add(261, "请选择要修改数据行！");
        vLanguage.Add(102023, "左右括号数量不一致！");
        RegisterLanguageVariableOperator vOperator
            = new RegisterLanguageVariableOperator(vLanguage, UILanguageEntity, Language);
        // A fresh Guid key keeps this block from being skipped as a duplicate of another
        // registration; this overload adds no script tags, so GetJsVarList must return complete
        // markup.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(),
            vOperator.GetJsVarList());
    }

    /// <summary>
    /// 错误提示
    /// </summary>
    /// <param name="msg"></param>
    protected void Warning(Exception msg)
    {
        JavaScriptAdapter utils = JavaScriptAdapter.UniqueInstance;
        utils.Initiator = this.Response;
        this.Logger.Debug(msg);
        // The user sees a fixed message while the exception itself goes only to the debug log.
        utils.Alert("发现错误请联系系统管理员!");
        utils.Excute(" CloseWin();");
    }

    /// <summary>
    /// 创建查询Grid
    /// </summary>
    /// <param name="GridType">Grid类型</param>
    private void InitializeGrid(string GridType)
    {
        AdvGridHelper helper = new AdvGridHelper();
        helper.UILanguageEntity = this.UILanguageEntity;
        helper.Language = this.Language;

        MilaVan.EMGrid emGrid = new MilaVan.EMGrid();

        // Both known grid types are built the same way and differ only in their target div; for
        // any other value, no grid is added, but the empty EMGrid still has its scripts registered
        // below.
        switch (GridType)
        {
            case "Search":
                emGrid = helper.GetEmGrid(GridType, EMModuleMain.EMModuleInfo.FunCode,UserID, EMModuleMain.EMModuleInfo.ViewName, Width, Height - 70);
                this.div_ConditionGrid.Controls.Add(emGrid.FatherDiv);
                break;
            case "Order":
                emGrid = helper.GetEmGrid(GridType, EMModuleMain.EMModuleInfo.FunCode,UserID, EMModuleMain.EMModuleInfo.ViewName, Width, Height - 70);
                this.div_OrderGrid.Controls.Add(emGrid.FatherDiv);
                break;
        }

        emGrid.ClientScript = this.ClientScript;

        //注册滚动条调整js
        emGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);

    }

    #endregion
}
