/*
 * Renders a single-series chart built from a chart scheme, with a grid of the same data. The size
 * comes from the query string, or is fixed at 780 by 580 when opened as the larger popup. The
 * first load uses the current year and the scheme's own chart type, then saves that type in
 * hideGrapType. Postbacks rebuild the chart with the year from txtSearchYear and the saved type
 * wrapped in XML. Errors in the try block are shown as a script alert.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MilaVan;

public partial class WebPage_DataStatisticor_OneSeriesChart : EMSessionNotCheckUserPage
{
    /// <summary>
    /// Kept as strings because CreatGrid parses them again, so they must be set before CreatGrid
    /// runs.
    /// </summary>
    public string StrPHeight;
    public string StrPWidth;

    public string PieChart = "饼状图";
    public string LineChart = "折线图";
    public string AreaChart = "区域图";
    public string StrGraph = "图形";
    public string StrData = "数据";
    public string StrSearchYear = "查询年";
    public string StrSearch = "查询";
    public string StrSeeLargerPic = "查看大图";
    public string StrSeeLargerPicTit = "显示大图";
    public string StrLoading = "正在载入，请稍后...";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Runs outside the try, so a failure here is not turned into the alert.
        InitLanguage();
        try
        {
            String openType = Request.QueryString["openType"];
            // A new GUID suffix gives the chart control a different ID on every request.
            OpenFlashChartControl1.ID = "OpenFlashChartControl" + Guid.NewGuid();
            // A missing ChartSchemeID throws on ToString, and a non-numeric one throws in
            // int.Parse; both end in the alert.
            int schemeID = int.Parse(Request.QueryString["ChartSchemeID"].ToString());

            #region 页面加载时图的获取
            //弹出窗口显示
            if (openType == "seeLarger")
            {
                // The larger popup hides its own open-larger button and uses a fixed size.
                ShowLarger.Visible = false;
                StrPHeight = "580";
                StrPWidth = "780";
            }
            else
            {
                StrPHeight = Request.QueryString["PageHeight"].ToString();
                StrPWidth = Request.QueryString["PageWidth"].ToString();
            }
            int iStrPHeight = int.Parse(StrPHeight);
            int iStrPWidth = int.Parse(StrPWidth);

            ChangeShowDiv.Style.Add("width", StrPWidth + "px");
            ChartDiv.Style.Add("width", StrPWidth + "px");
            // The chart and grid areas leave 65px for the controls above them; a height of 580
            // gives 515px.
            ChartDiv.Style.Add("height", (iStrPHeight - 65).ToString() + "px");
            GridDiv.Style.Add("width", StrPWidth + "px");
            GridDiv.Style.Add("height", (iStrPHeight - 65).ToString() + "px");

            // A placeholder; both branches replace it with the built chart.
            OpenFlashChart.OpenFlashChart tmp = new OpenFlashChart.OpenFlashChart();

            if (!IsPostBack)
            {
                CreatChartWithScheme creatChartWithScheme = new CreatChartWithScheme();
                creatChartWithScheme.SchemeID = schemeID;
                creatChartWithScheme.SearchYear = DateTime.Now.Year.ToString();
                creatChartWithScheme.UseApointChartType = false;
                creatChartWithScheme.UserID = EMSessionBaseInfo.CurrentUserID;
                creatChartWithScheme.ChartCreatType = CreatChartWithScheme.CreatType.DeskPage;
                tmp = creatChartWithScheme.CreatChart();
                this.OpenFlashChartControl1.Chart = tmp;
                //修改搜索年
                txtSearchYear.Value = DateTime.Now.Year.ToString();
                //放入绘图类型
                hideGrapType.Text = creatChartWithScheme.ChartTypeReCord;

                //绑定数据
                DataSet dsSouce = creatChartWithScheme.OneSeriesDS;
                CreatGrid(dsSouce);

            }
            else
            {
                StringBuilder XML = new StringBuilder();
                XML.Append("<root>");
                // The saved type text goes into the XML as is, for example
                // <root><chartType>X</chartType></root>.
                XML.Append("<chartType>" + hideGrapType.Text + "</chartType>");
                XML.Append("</root>");

                CreatChartWithScheme creatChartWithScheme = new CreatChartWithScheme();
                creatChartWithScheme.SchemeID = schemeID;
                creatChartWithScheme.SearchYear = txtSearchYear.Value;
                // Unlike the first load, this forces the chart type from ChartTypeXml, so the
                // user's earlier type survives the postback.
                creatChartWithScheme.UseApointChartType = true;
                creatChartWithScheme.ChartTypeXml = XML.ToString();
                creatChartWithScheme.UserID = EMSessionBaseInfo.CurrentUserID;
                creatChartWithScheme.ChartCreatType = CreatChartWithScheme.CreatType.DeskPage;
                tmp = creatChartWithScheme.CreatChart();

                //绑定数据

                DataSet dsSouce = creatChartWithScheme.OneSeriesDS;
                CreatGrid(dsSouce);
            }
            OpenFlashChartControl1.EnableCache = false;
            OpenFlashChartControl1.Chart = tmp;

            #endregion

        }
        catch (Exception ex)
        {
            // JavaScriptStringEncode escapes the message so it fits inside the single-quoted
            // script literal.
            Response.Write("<script type='text/javascript'>alert('" + HttpUtility.JavaScriptStringEncode(ex.Message.ToString()) + "')</script>");
        }
    }

    #region 创建网格
    private void CreatGrid(DataSet GridDS)
    {
        MilaVan.EMGrid emGrid = new EMGrid();
        emGrid.ID = "chartGrid";
        emGrid.IsEditGrid = false;
        emGrid.IsAppendDbClick = false;
        // The first column is used as the key, so the data set needs at least one table with one
        // column.
        emGrid.KeyFieldName = GridDS.Tables[0].Columns[0].ColumnName;
        emGrid.SourceData = GridDS;
        emGrid.ZebraCrossing = true;
        emGrid.ClientInstanceName = "chartGrid";
        // For the 780 by 580 popup, the grid is 775 wide and its content is 480 high.
        emGrid.Width = int.Parse(StrPWidth) - 5;
        emGrid.ContentHeight = int.Parse(StrPHeight) - 100;
        emGrid.Create();
        EmGridDiv.Controls.Add(emGrid.FatherDiv);
        // Set after Create but before RegScrollJs and GetEMGridJs, which use ClientScript.
        emGrid.ClientScript = ClientScript;
        emGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
    }
    #endregion
    private void InitLanguage()
    {
        GetEMLanguageRef(1148, ref PieChart, ref PieChart);
        GetEMLanguageRef(1009, ref LineChart, ref LineChart);
        GetEMLanguageRef(1147, ref AreaChart, ref AreaChart);
        GetEMLanguageRef(951, ref StrGraph, ref StrGraph);
        GetEMLanguageRef(9810007, ref StrData, ref StrData);
        GetEMLanguageRef(3001001, ref StrSearchYear, ref StrSearchYear);
        GetEMLanguageRef(451, ref StrSearch, ref StrSearch);
        // This is the only lookup that fills a separate title, used as the button's tooltip.
        GetEMLanguageRef(3001002, ref StrSeeLargerPic, ref StrSeeLargerPicTit);
        GetEMLanguageRef(101002, ref StrLoading, ref StrLoading);

        //翻译搜索年部分
        btnSearch.Text = StrSearch;
        btnSearch.ToolTip = StrSearch;
        ShowLarger.Value = StrSeeLargerPic;
        ShowLarger.Attributes.Add("title", StrSeeLargerPicTit);

        OpenFlashChartControl1.LoadingMsg = StrLoading;
    }

    #region 
    /// <summary>
    /// The click only causes a postback; the chart is rebuilt with txtSearchYear in Page_Load's
    /// postback branch.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {

    }
    #endregion
}
