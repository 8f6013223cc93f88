/*
 * Renders a multi-series chart scheme whose ID comes from the query string, either embedded at a
 * given page size or in a fixed larger view. The first request builds the chart with the scheme's
 * own chart types for the current year. It stores the series count and the year in form fields.
 * Postbacks read those fields back and repeat the selected radio type once per series, so every
 * series is drawn with the same type. Any exception is shown to the user as a script alert, not
 * rethrown.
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
using System.Text;

public partial class WebPage_DataStatisticor_ManySeriesChart : EMSessionNotCheckUserPage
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
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        this.InitLanguage();

        this.RadioChartList.Items[0].Text = this.BarChart;
        this.RadioChartList.Items[1].Text = this.LineChart;

        try
        {
            string str_openType = Request.QueryString["openType"];

            this.OpenFlashChartControl1.ID = "OpenFlashChartControl" + System.Guid.NewGuid().ToString();
            int chartSchemeID = int.Parse( Request.QueryString["ChartSchemeID"].ToString());
           

            // In the "seeLarger" view the size is fixed at 580 by 780 and the see-larger button is
            // hidden; otherwise PageHeight and PageWidth must be present in the query string.
            if (str_openType == "seeLarger")
            {
                this.ShowLarger.Visible = false;
                StrPHeight = "580";
                StrPWidth = "780";
            }
            else
            {
                StrPHeight = Request.QueryString["PageHeight"].ToString();
                StrPWidth = Request.QueryString["PageWidth"].ToString();
            }

            int pHeight = int.Parse(StrPHeight);
            int pWidth = int.Parse(StrPWidth);

            this.ToolDiv.Style.Add("width", StrPWidth + "px");
            this.divFlashContainer.Style.Add("width", StrPWidth + "px");
            // Only the height is reduced, e.g. 580 gives a 535px container, while the width is
            // used unchanged.
            this.divFlashContainer.Style.Add("height", (pHeight - 45) + "px");

            OpenFlashChart.OpenFlashChart chart = new OpenFlashChart.OpenFlashChart();

            if (this.IsPostBack == false)
            {
                CreatChartWithScheme creater = new CreatChartWithScheme();
                creater.SchemeID = chartSchemeID;
                creater.SearchYear = DateTime.Now.Year.ToString();

                creater.UseApointChartType = false;
                creater.ChartCreatType = CreatChartWithScheme.CreatType.DeskPage;
                creater.UserID = EMSessionBaseInfo.CurrentUserID;
                chart = creater.CreatChart();

                // The series count and year are kept in form fields, because the postback branch
                // needs both to rebuild the type XML and the search.
                this.txtSeriesCount.Text = creater.SeriesCount.ToString();
                this.txtSearchYear.Value = DateTime.Now.Year.ToString();

                this.RadioChartList.SelectedValue = creater.ChartTypeReCord;
            }
            else
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("<root>");
                // One chartType per stored series, each set to the selected radio value; with 3
                // series and value v the root holds three identical elements.
                for (int i = 0; i < int.Parse(this.txtSeriesCount.Text); i++)
                {
                    sb.Append("<chartType>" + this.RadioChartList.SelectedValue + "</chartType>");
                }
                sb.Append("</root>");

                CreatChartWithScheme creater = new CreatChartWithScheme();
                creater.SchemeID = chartSchemeID;
                creater.SearchYear = this.txtSearchYear.Value;
                creater.ChartCreatType = CreatChartWithScheme.CreatType.DeskPage;
                creater.UseApointChartType = true;
                creater.ChartTypeXml = sb.ToString();
                creater.UserID = EMSessionBaseInfo.CurrentUserID;
                chart = creater.CreatChart();

            }

            OpenFlashChartControl1.EnableCache = false;
            OpenFlashChartControl1.Chart = chart;
        }
        catch (Exception me)
        {
           
            // The message is escaped for a JavaScript string so quotes or line breaks in it stay
            // inside the single-quoted alert literal.
            Response.Write("<script type='text/javascript'>alert('"+HttpUtility.JavaScriptStringEncode(me.Message.ToString())+"')</script>");
        }
    }

    private void InitLanguage()
    {
        this.GetEMLanguageRef(1007, ref BarChart, ref BarChart); // 直方图
        this.GetEMLanguageRef(1009, ref LineChart, ref LineChart);  //折线图
        this.GetEMLanguageRef(1147, ref AreaChart, ref AreaChart); //区域图

        this.GetEMLanguageRef(3001001, ref StrSearchYear, ref StrSearchYear); //查询年
        this.GetEMLanguageRef(451, ref StrSearch, ref StrSearch); //查询
        // Unlike the other calls, this one fills two different fields, the button text and its
        // title tooltip.
        this.GetEMLanguageRef(3001002, ref StrSeeLargerPic, ref StrSeeLargerPicTit); //查看大图
        this.GetEMLanguageRef(101002, ref StrLoading, ref StrLoading);//正在载入

        this.btnSearch.Text = StrSearch;
        this.btnSearch.ToolTip = StrSearch;

        this.ShowLarger.Value = StrSeeLargerPic;
        this.ShowLarger.Attributes.Add("title", StrSeeLargerPicTit);

        this.OpenFlashChartControl1.LoadingMsg = StrLoading;
    }

    protected void RadioChartList_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {

    }
}
