/*
 * Shows a read-only grid of the rows that GetExeUserByProjectID returns for the project named by
 * the sourceID parameter, sized from the Width and Height parameters. Page_Load localizes the
 * labels on the first request only. On every request it reads the parameters and calls the
 * service, and only when the call reports success does it convert the returned XML to a DataSet
 * and pass it to testObjEMGrid. That method builds the grid through GetTestObjEMGrid, registers
 * the grid's script and places it inside divTestObj.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MinoLix.Language;
using MilaVan;
using MinoLix.CommonService;
using MinoLix.Util.Xml;

public class WebPage_EvaluationPaper_ChooseReviewPaper : EMSessionNotCheckUserPage
{
    protected HtmlHead Head1;
    protected HtmlGenericControl divTestObj;
    protected HtmlForm form1;

    public string SourceID = "";

    private int Width = 1420;

    private int Height = 490;

    /// <summary>
    /// 选择评阅试卷
    /// </summary>
    public string StrChooseEvalPaper = "选择评阅试卷";
    /// <summary>
    /// 确定
    /// </summary>
    public string StrOK = "确定";
    /// <summary>
    /// 确定
    /// </summary>
    public string StrOKTit = "确定";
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
        SourceID = XmlParam.GetParamValue("sourceID");
        // int.Parse throws when a size parameter is not an integer string, so both Width and
        // Height must be present for the page to load.
        Width = int.Parse(XmlParam.GetParamValue("Width"));
        Height = int.Parse(XmlParam.GetParamValue("Height"));

        AccessROServer link = new AccessROServer();
        string errMsg;
        string strXml;


        // When the call returns false no grid is added, and divTestObj stays empty.
        if (link.GetEvaluationPaperService().GetExeUserByProjectID(SourceID, out strXml, out errMsg))
        {
            testObjEMGrid(DSXmlConvertor.GetDSFromXml(strXml));
        }
    }

    private void InitLanguage()
    {
        GetEMLanguageRef(3003015, ref StrChooseEvalPaper, ref StrChooseEvalPaper);
        GetEMLanguageRef(100, ref StrOK, ref StrOKTit);
        GetEMLanguageRef(124, ref StrClose, ref StrCloseTit);

        LanguageBase lang = new LanguageBase();
        lang.Add(3003008, "请选择引用对象！");
        lang.Add(103, "系统出现错误，请联系系统管理员！");
        lang.Add(3003014, "该试卷在评测测中，请选择其他试卷！");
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
        EMGrid myGrid = GetTestObjEMGrid(ds, "评测执行编号", "gridAudit");
        myGrid.ClientScript = this.ClientScript;
        myGrid.RegScrollJs();
        // A fresh Guid key for each block keeps ASP.NET from dropping it as a duplicate of an
        // earlier registration with the same type and key, and true wraps the script in script
        // tags.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), myGrid.GetEMGridJs(), true);
        this.divTestObj.Controls.Add(myGrid.FatherDiv);
    }

    private EMGrid GetTestObjEMGrid(DataSet ds, string kryID, string id)
    {
        EMGrid myGrid = new EMGrid();
        myGrid.ID = id;
        myGrid.SourceData = ds;
        // The margins come off the page size: Width 1420 and Height 490 give a grid 1400 wide with
        // a content area 340 high.
        myGrid.Width = this.Width - 20;
        myGrid.ContentHeight = this.Height - 150;
        myGrid.IsEditGrid = false;
        myGrid.ClientInstanceName = id;
        myGrid.KeyFieldName = kryID;
        myGrid.Create();

        return myGrid;
    }
}
