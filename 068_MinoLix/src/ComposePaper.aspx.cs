/*
 * Shows the parts of the test paper named by the PaperId query value in one grid, with a
 * question-detail grid below it, and sizes both from the width and height query values. Page_Load
 * reads those values, loads the localized texts and client reminder messages, and stores the flag
 * returned by CheckPaperModifyEnable in Temp. It then calls BindGridData. The shared link field is
 * created before BindGridData runs because that method makes its service calls through it.
 * EditDsCaption replaces the column captions of each grid's data before the grid is built.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using MinoLix.CommonService;
using System.Data;
using MinoLix.Util.Xml;
using MilaVan;
using MinoLix.Language;

public class WebPage_EvaluationPaper_ComposePaper : EMSessionPage
{
    /// <summary>
    /// Set in Page_Load and used by BindGridData; it is null until Page_Load sets it.
    /// </summary>
    AccessROServer link;
    /// <summary>
    /// 宽
    /// </summary>
    public int width = 1400;
    /// <summary>
    /// 高
    /// </summary>
    public int height = 200;
    /// <summary>
    /// Holds the PaperId query value, which is null when the query string has none.
    /// </summary>
    public string testID = "";


    /// <summary>
    /// 评测卷部分信息
    /// </summary>
    public bool Temp = false;

    /// <summary>
    /// 评测卷部分
    /// </summary>
    public string PaperPart = "";
    /// <summary>
    /// 新建部分
    /// </summary>
    public string AddPart = "";
    /// <summary>
    /// 修改部分
    /// </summary>
    public string EditPart = "";
    public string EditWeightOrder = "";
    /// <summary>
    /// 删除部分
    /// </summary>
    public string DelPart = "";
    /// <summary>
    /// 浏览试卷
    /// </summary>
    public string BrowsePaper = "";
    /// <summary>
    /// 部分详细
    /// </summary>
    public string PartDetail = "";
    /// <summary>
    /// 关闭
    /// </summary>
    public string Close = "";
    /// <summary>
    /// 未选中行
    /// </summary>
    public string remind1 = "";
    /// <summary>
    /// 选中多行行
    /// </summary>
    public string remind2 = "";
    /// <summary>
    /// 确定删除该数据吗?
    /// </summary>
    public string remind3 = "";
    /// <summary>
    /// 注：修改了权均值，请修改卷部分的权均值！
    /// </summary>
    public string remind4 = "";
    /// <summary>
    /// 新增成功！
    /// </summary>
    public string remind5 = "";
    /// <summary>
    /// 部分
    /// </summary>
    public string remind6 = "";
    /// <summary>
    /// 系统出现错误，请联系系统管理员！
    /// </summary>
    public string remind7 = "";
    /// <summary>
    /// 该评测卷本身是否启用用户检验。
    /// </summary>
    public string remind8 = "";

    protected HtmlGenericControl div_FatherControl;
    protected HtmlGenericControl div_detail;
    protected HtmlForm form1;

    /// <summary>
    /// Each id is looked up into its matching public field. The eight reminder texts are then
    /// bundled with the same ids into one client script block under the fixed key strScript.
    /// </summary>
    private void InitLanguage()
    {
        GetEMLanguage(9810127, out PaperPart, out PaperPart);
        GetEMLanguage(9810128, out AddPart, out AddPart);
        GetEMLanguage(9810129, out EditPart, out EditPart);
        GetEMLanguage(9810130, out EditWeightOrder, out EditWeightOrder);
        GetEMLanguage(9810131, out BrowsePaper, out BrowsePaper);
        GetEMLanguage(9810132, out DelPart, out DelPart);
        GetEMLanguage(9810133, out PartDetail, out PartDetail);
        GetEMLanguage(124, out Close, out Close);

        GetEMLanguage(200004, out remind1, out remind1);
        GetEMLanguage(200005, out remind2, out remind2);
        GetEMLanguage(200006, out remind3, out remind3);
        GetEMLanguage(200007, out remind4, out remind4);
        GetEMLanguage(200008, out remind5, out remind5);
        GetEMLanguage(1239, out remind6, out remind6);
        GetEMLanguage(103, out remind7, out remind7);
        GetEMLanguage(200009, out remind8, out remind8);

        string strScript = "";

        EMLanguageRemindInfo vLanguageReminds = new EMLanguageRemindInfo();
        vLanguageReminds.Add(200004, remind1);
        vLanguageReminds.Add(200005, remind2);
        vLanguageReminds.Add(200006, remind3);
        vLanguageReminds.Add(200007, remind4);
        vLanguageReminds.Add(200008, remind5);
        vLanguageReminds.Add(1239, remind6);
        vLanguageReminds.Add(103, remind7);
        vLanguageReminds.Add(200009, remind8);
        strScript = vLanguageReminds.JsRemindInfo();

        if (!ClientScript.IsClientScriptBlockRegistered("strScript"))
        {
            ClientScript.RegisterClientScriptBlock(typeof(string), "strScript", strScript);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        testID = Request.QueryString["PaperId"];
        width = int.Parse(Request.QueryString["width"]);
        // Each grid gets half the requested height minus 60, using integer division: a height of
        // 701 gives 350 - 60 = 290. int.Parse throws when width or height is missing or not an
        // integer.
        height = int.Parse(Request.QueryString["height"]) / 2-60;
        // This runs on every request, postbacks included.
        InitLanguage();

        link = new AccessROServer();
        string errMsg = "";
        Temp = link.GetEvaluationPaperService().CheckPaperModifyEnable(testID, out errMsg);

        BindGridData(testID);
    }

    private void BindGridData(string testID)
    {
        string errMsg = "";
        string retXmlStr = "";
        DataSet ds = new DataSet();
        DataSet Detailds = new DataSet();
        // Both grids are built only when the parts call succeeds; otherwise both containers stay
        // empty.
        if (link.GetEvaluationPaperService().GetPartsByPaperId(testID, out retXmlStr, out errMsg))
        {//评测试卷部分
            ds = DSXmlConvertor.GetDSFromXml(retXmlStr);
            EditDsCaption(ds, "评测卷部分表", Language);
            PartGrid(ds, width, height);

            // Passing two empty strings builds the detail grid before any part is chosen, filled
            // with whatever rows the service returns for those values.
            link.GetEvaluationPaperService().GetQuestionsByPartId("", "", out retXmlStr, out errMsg);
            Detailds = DSXmlConvertor.GetDSFromXml(retXmlStr);
            EditDsCaption(Detailds, "评测卷选题视图", Language);
            PartDetailEMGrid(Detailds, width, height);
        }
    }

    /// <summary>
    /// Replaces the column captions of the first table in ds, using a lookup table in which column
    /// 0 holds a column name and column 1 holds its caption. For example, a lookup row of 部分编号 and
    /// Part No sets that column's Caption to Part No. Every lookup row is checked for each column,
    /// so when names are duplicated the last match wins. Columns with no match keep their current
    /// caption.
    /// </summary>
    private void EditDsCaption(DataSet ds, string m_ViewName, string strLanguage)
    {
        CalnoTro common = new CalnoTro();

        string strXml, errMsg;
        bool retStr = common.GetGridFieldCaption(m_ViewName, strLanguage, out strXml, out errMsg);
        // A failed lookup or empty XML leaves every caption unchanged.
        if (!retStr)
        {
            return;
        }
        if (strXml == "")
            return;

        DataSet ds1 = DSXmlConvertor.GetDSFromXml(strXml);
        // ds must contain at least one table, or Tables[0] throws.
        for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
        {
            foreach (DataRow dr in ds1.Tables[0].Rows)
            {
                if (dr[0].ToString() == ds.Tables[0].Columns[i].ColumnName)
                {
                    ds.Tables[0].Columns[i].Caption = dr[1].ToString();
                }
            }
        }
    }

    private void PartGrid(DataSet ds, int width, int hight)
    {
        EMGrid myGrid = GetTestPartGrid(ds, width, hight);
        myGrid.ClientScript = this.ClientScript;
        myGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), myGrid.GetEMGridJs(), true);
        this.div_FatherControl.Controls.Add(myGrid.FatherDiv);
    }

    private void PartDetailEMGrid(DataSet ds, int width, int hight)
    {
        TestDetail testDetail = new TestDetail();
        // TestDetail supplies the detail grid's layout, so this method only registers the grid's
        // script and places it on the page.
        EMGrid myGrid = testDetail.GetTestDetailGrid(ds, width, hight);
        myGrid.ClientScript = this.ClientScript;
        myGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), myGrid.GetEMGridJs(), true);
        this.div_detail.Controls.Add(myGrid.FatherDiv);
    }

    //详细内容
    public EMGrid GetTestPartGrid(DataSet ds, int width, int hight)
    {
        EMGrid myGrid = new EMGrid();
        myGrid.ID = "testPart";
        myGrid.SourceData = ds;
        myGrid.Width = width;
        myGrid.ContentHeight = hight;
        myGrid.IsEditGrid = false;
        myGrid.ClientInstanceName = "testPart";
        // 部分编号 is the row key, and the 评测卷名称 and 录入人姓名 columns are hidden; all of these are set
        // before Create is called.
        myGrid.KeyFieldName = "部分编号";
        myGrid.ControlHeadStyleSet["评测卷名称"].Visible = false;
        myGrid.ControlHeadStyleSet["录入人姓名"].Visible = false;
        myGrid.Create();
        return myGrid;
    }

}
