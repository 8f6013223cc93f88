/*
 * Draws a chart for a contract page, reading every input from XmlParam rather than from the query
 * string. It reads the page size, the GUID list and the chart scheme ID, sizes the container, and
 * builds the chart for the current year through CreatChartWithScheme. On postback it overrides the
 * scheme's chart types with the radio list's selected value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Web;
using OpenFlashChart;

public partial class WebPage_DataStatisticor_FlashChartForOneContract : EMSessionNotCheckUserPage
{
    int PHeight;
    int PWidth;
    public string BarChart = "直方图";
    public string LineChart = "折线图";
    public string AreaChart = "区域图";
    public string StrLoading = "正在载入，请稍后...";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        this.InitLanguage();

        this.RadioChartList.Items[0].Text = this.BarChart;
        this.RadioChartList.Items[1].Text = this.LineChart;
        // All three radio items receive localized labels on this page.
        this.RadioChartList.Items[2].Text = this.AreaChart;

        // PageHight and PageWidth must parse as integers; with no try block here, a bad value
        // fails the request. Example: 600 by 800 gives a 530px by 770px container.
        PHeight = int.Parse(XmlParam.GetParamValue("PageHight"));
        PWidth = int.Parse(XmlParam.GetParamValue("PageWidth"));

        this.divFlashContainer.Style.Add("height", (PHeight - 70) + "px");
        this.divFlashContainer.Style.Add("width", (PWidth - 30) + "px");

        this.OpenFlashChartControl1.ID = "OpenFlashChartControl" + System.Guid.NewGuid().ToString();
        string guid=XmlParam.GetParamValue("GUIDList");
        int schemeId = int.Parse( XmlParam.GetParamValue("ChartSchemaID"));

        OpenFlashChart.OpenFlashChart chart = new OpenFlashChart.OpenFlashChart();
        CreatChartWithScheme creater = new CreatChartWithScheme();

        creater.SchemeID = schemeId;
        creater.SearchYear = DateTime.Now.Year.ToString();
        creater.ChartCreatType = CreatChartWithScheme.CreatType.ContractPage;
        creater.GuidList = guid;
        creater.UseApointChartType = false;
        creater.UserID = EMSessionBaseInfo.CurrentUserID;
        if (this.IsPostBack)
        {
            creater.UseApointChartType = true;
            // Exactly two chartType entries are written, both the selected value, whatever the
            // scheme's series count.
            creater.ChartTypeXml = "<root><chartType>" + this.RadioChartList.SelectedValue + 
                                                    "</chartType><chartType>" + this.RadioChartList.SelectedValue + "</chartType></root>";
        }
        chart = creater.CreatChart();

        // Runs on every request, postbacks included, so the radio list always shows the creator's
        // recorded type after the chart is built.
        this.RadioChartList.SelectedValue = creater.ChartTypeReCord;

        OpenFlashChartControl1.EnableCache = false;
        OpenFlashChartControl1.Chart = chart;
    }
    private void InitLanguage()
    {
        this.GetEMLanguageRef(1007, ref BarChart, ref BarChart); // 直方图
        this.GetEMLanguageRef(1009, ref LineChart, ref LineChart);  //折线图
        this.GetEMLanguageRef(1147, ref AreaChart, ref AreaChart); //区域图

        this.GetEMLanguageRef(101002, ref StrLoading, ref StrLoading);//正在载入

        this.OpenFlashChartControl1.LoadingMsg = StrLoading;
    }

    protected void RadioChartList_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
