/*
 * Lists the test objects that GetTestObj returns for the itemID, userID and testID query values,
 * in a fixed-size, read-only grid placed in divTestObj. Localized labels and one client message
 * are registered only on the first request, while the service call and grid are built on every
 * request. The grid appears only when the call reports success.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MinoLix.Language;
using MilaVan;
using MinoLix.CommonService;
using MinoLix.Util.Xml;

public partial class WebPage_EvaluationPaper_TestObjPage : EMSessionPage
{
    protected HtmlGenericControl divTestObj;
    protected HtmlForm form1;

    /// <summary>
    /// 评测对象
    /// </summary>
    public string StrEvalObj = "评测对象";
    /// <summary>
    /// 引用
    /// </summary>
    public string StrSite = "引用";
    /// <summary>
    /// 引用
    /// </summary>
    public string StrSiteTit = "引用";
    /// <summary>
    /// 关闭
    /// </summary>
    public string StrClose = "关闭";
    /// <summary>
    /// 关闭
    /// </summary>
    public string StrCloseTit = "关闭";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
        {
            InitLanguage();
        }
        
        //对象编号
        AccessROServer link = new AccessROServer();
        string itemID = Request.QueryString["itemID"];
        string errMsg;
        string strXml;
        string testID = Request.QueryString["testID"];
        //获取用户编号
        string userID = Request.QueryString["userID"];

        // A missing query value arrives as null and is passed to the service unchanged.
        if (link.GetEvaluationPaperService().GetTestObj(itemID, userID, testID, out strXml, out errMsg))
        {

            testObjEMGrid(DSXmlConvertor.GetDSFromXml(strXml));

        }
    }

    private void InitLanguage()
    {
        GetEMLanguageRef(3003009, ref StrEvalObj, ref StrEvalObj);
        GetEMLanguageRef(407, ref StrSite, ref StrSiteTit);
        GetEMLanguageRef(124, ref StrClose, ref StrCloseTit);

        LanguageBase lang = new LanguageBase();
        lang.Add(3003008, "请选择引用对象！");
        //变量转换
        RegisterLanguageVariableOperator languageVarOper = new RegisterLanguageVariableOperator(lang, this.UILanguageEntity, Language);
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), languageVarOper.GetJsVarList());
    }

    /// <summary>
    /// 评测卷用户选择表
    /// </summary>
    /// <param name="ds"></param>
    private void testObjEMGrid(DataSet ds)
    {
        // DetailGUID serves as the row key even though GetTestObjEMGrid hides that column from
        // view.
        EMGrid myGrid = GetTestObjEMGrid(ds, "DetailGUID", "gridAudit");
        myGrid.ClientScript = this.ClientScript;
        myGrid.RegScrollJs();
        // The Guid key keeps each block distinct, and true adds the script tags.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), myGrid.GetEMGridJs(), true);
        this.divTestObj.Controls.Add(myGrid.FatherDiv);
    }

    private EMGrid GetTestObjEMGrid(DataSet ds, string kryID, string id)
    {
        EMGrid myGrid = new EMGrid();
        myGrid.ID = id;
        myGrid.SourceData = ds;
        // The size is fixed at 540 wide and 240 high rather than taken from request values.
        // IsAppendDbClick is set to true here, a flag the other grids in these pages leave unset.
        myGrid.Width = 540;
        myGrid.ControlHeadStyleSet["DetailGUID"].Visible = false;
        myGrid.ControlHeadStyleSet["细节编号"].Visible = false;
        myGrid.ContentHeight = 240;
        myGrid.IsEditGrid = false;
        myGrid.ClientInstanceName = id;
        myGrid.KeyFieldName = kryID;
        myGrid.IsAppendDbClick = true;
        myGrid.Create();

        return myGrid;
    }
}
