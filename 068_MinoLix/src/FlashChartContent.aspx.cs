/*
 * Shows one chart scheme as an OpenFlashChart in a sized container, titled with the project name
 * from the query string. Page_Load decodes ProjectID and ProjectName and passes the ID to
 * LoadData. LoadData sizes the toolbar and chart container, then asks CreatChartWithScheme for the
 * chart. The first request lets the scheme choose its chart types and stores the window width in
 * txtWidth. Postbacks reuse that width, hide the search panel and apply the radio list's chart
 * type to every series. Any failure inside LoadData hides the chart area and is logged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Web;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using System.Text;
using OpenFlashChart;
using System.Linq;

public partial class WebPage_DataStatisticor_FlashChartContent : EMSessionPage
{
    public string StrPHeight;
    public string StrPWidth;
    public string BarChart = "直方图";
    public string LineChart = "折线图";
    public string AreaChart = "区域图";

    public string StrSearchYear = "查询年";
    public string StrSearch = "查询";
    public string StrSeeLargerPic = "查看大图";
    public string StrSeeLargerPicTit = "显示大图";
    public string StrLoading = "正在载入，请稍后...";
    private StringBuilder searchConditionXml = new StringBuilder();
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // ProjectID must parse as an integer; this runs outside LoadData's try block, so a missing
        // or malformed value is not caught here.
        int projectId = int.Parse(Request.QueryString["ProjectID"]);
        // A query string reads '+' back as a space, so spaces are turned back into '+' before
        // Base64 decoding; otherwise a name whose encoding contains '+' would decode wrongly.
        string projname = Encryptor.Base64deCode(Request.QueryString["ProjectName"].Replace(" ", "+"));

        this.div_searchTitle.InnerText = projname;

        LoadData(projectId);
    }

    private void LoadData(int projectId)
    {
        this.InitLanguage();

        // Only the first two radio items get localized text here; AreaChart is localized but not
        // assigned to an item.
        this.RadioChartList.Items[0].Text = this.BarChart;
        this.RadioChartList.Items[1].Text = this.LineChart;

        try
        {
            this.divFlashContainer.Visible = true;
            this.ToolDiv.Visible = true;

            OpenFlashChartControl1.ID = "OpenFlashChartControl" + System.Guid.NewGuid().ToString();
            string str_openType = Request.QueryString["openType"];
            
            // winH and winW are read on every request, postbacks included; if either is missing or
            // not an integer, the exception goes to the catch below and the chart area is hidden.
            StrPHeight = Request.QueryString["winH"].ToString();
            StrPWidth = Request.QueryString["winW"].ToString();
            int pHeight = int.Parse(StrPHeight);
            int pWidth = 0;
            pWidth = int.Parse(StrPWidth);
            // Example: winW=800 gives a 767px toolbar and container, and winH=600 gives a 535px
            // container height; on postback the width comes from txtWidth, which the first load
            // filled from winW.
            int tempPWidth = int.Parse(StrPWidth) - 33;
            if (this.IsPostBack == true)
            {
                tempPWidth = int.Parse(this.txtWidth.Value) - 33;
            }

            this.ToolDiv.Style.Add("width", tempPWidth + "px");
            this.divFlashContainer.Style.Add("width", tempPWidth + "px");
            this.divFlashContainer.Style.Add("height", (pHeight - 65) + "px");

            OpenFlashChart.OpenFlashChart chart = new OpenFlashChart.OpenFlashChart();

            if (this.IsPostBack == false)
            {
                this.txtWidth.Value = StrPWidth;

                this.RadioChartList.Items[0].Selected = true;

                CreatChartWithScheme creater = new CreatChartWithScheme();
                creater.SchemeID = projectId;
                // On first load SearchYear takes whatever txtSearchXml holds, and the scheme
                // decides each series' chart type.
                creater.SearchYear = this.txtSearchXml.Value;
                creater.UseApointChartType = false;
                creater.ChartCreatType = CreatChartWithScheme.CreatType.DeskPage;
                creater.UserID = EMSessionBaseInfo.CurrentUserID;
                chart = creater.CreatChart();

                // Puts the creator's recorded chart type into the radio list, so a later postback
                // starts from the type that was drawn.
                this.RadioChartList.SelectedValue = creater.ChartTypeReCord;
            }
            else
            {
                StrPWidth = this.txtWidth.Value;
                this.div_SearchPanel.Style.Add("display", "none");

                StringBuilder tempCharttypeXml = new StringBuilder();
                tempCharttypeXml.Append("<root>");
                // Writes one chartType element per series, each with the selected radio value;
                // txtSeriesCount must parse as an integer, and a count of 0 yields an empty root.
                // Example: count 2 and value v give
                // <root><chartType>v</chartType><chartType>v</chartType></root>.
                for (int i = 0; i < int.Parse(this.txtSeriesCount.Value); i++)
                {
                    tempCharttypeXml.Append("<chartType>" + this.RadioChartList.SelectedValue + "</chartType>");
                }
                tempCharttypeXml.Append("</root>");

                string xml = this.txtSearchXml.Value;

                CreatChartWithScheme creater = new CreatChartWithScheme();
                creater.SchemeID = projectId;
                creater.SearchYear = xml;
                creater.ChartCreatType = CreatChartWithScheme.CreatType.DeskPage;
                creater.UseApointChartType = true;
                creater.ChartTypeXml = tempCharttypeXml.ToString();
                creater.UserID = EMSessionBaseInfo.CurrentUserID;
                chart = creater.CreatChart();

            }
            OpenFlashChartControl1.EnableCache = false;
            OpenFlashChartControl1.Chart = chart;
        }
        catch (Exception mye)
        {
            // The toolbar and the container are both hidden, so the page renders without a chart
            // instead of showing the exception.
            this.divFlashContainer.Visible = false;
            this.ToolDiv.Visible = false;
            Logger.Error(mye);
        }

    }
    /// <summary>
    /// Each field is passed as both ref arguments, so it starts from its initializer text and keeps
    /// whatever the call writes; the loading text is then set on the chart control.
    /// </summary>
    private void InitLanguage()
    {
        this.GetEMLanguageRef(1007, ref BarChart, ref BarChart); // 直方图
        this.GetEMLanguageRef(1009, ref LineChart, ref LineChart);  //折线图
        this.GetEMLanguageRef(1147, ref AreaChart, ref AreaChart); //区域图

        this.GetEMLanguageRef(3001001, ref StrSearchYear, ref StrSearchYear); //查询年
        this.GetEMLanguageRef(101002, ref StrLoading, ref StrLoading);//正在载入

        this.OpenFlashChartControl1.LoadingMsg = StrLoading;
    }

    protected void RadioChartList_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {

    }
}
