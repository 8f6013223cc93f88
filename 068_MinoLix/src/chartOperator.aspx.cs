/*
 * Renders one DevExpress web chart from settings passed through XmlParam. Page_Load reads the axis
 * columns, chart type, statistic, colors and size, loads the data, and hands all of it to
 * SetChartStyle. SetChartStyle may widen or narrow the chart by row count before building a single
 * series and styling the control. Data come from a DataXml node in the session XML when present,
 * otherwise from the grid-data service for the page's GUID.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.XtraCharts.Web;
using DevExpress.XtraCharts;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using MinoLix.ChartDisplayOperator;


public partial class AlviNo_OtherModule_ChartUnfurl_DisplayChar_chartOperator : EMSessionPage
{

    /// <summary>
    /// webserver端变量
    /// </summary>
    AccessROServer link = new AccessROServer();
    /// <summary>
    /// 背景色
    /// </summary>
    public String backColor;
    /// <summary>
    /// 实现统计图的显示,运行在页面加载的时候
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender,e);
        string isOutPut = XmlParam.GetParamValue("isOutPut").ToString();
        string filePath = "";
        string chartColor = XmlParam.GetParamValue("chartColor").ToString();
        string displayContent = XmlParam.GetParamValue("displayContent").ToString();
        backColor = XmlParam.GetParamValue("backColor").ToString();
        string XAxis = XmlParam.GetParamValue("XAxis").ToString();
        string YAxis = XmlParam.GetParamValue("YAxis").ToString();
        string chartType = XmlParam.GetParamValue("chartType").ToString();
        string statistic = XmlParam.GetParamValue("statistic").ToString();
        double height = Convert.ToDouble(XmlParam.GetParamValue("height").ToString());
        double width = Convert.ToDouble(XmlParam.GetParamValue("width").ToString());
        string displayFlag = XmlParam.GetParamValue("displayFlag").ToString();

        DataSet ds = GetData();
        // Width goes by ref so the row-based resizing is the value used for the chart; the empty
        // filePath is passed as collectWayDetail.
        SetChartStyle(XAxis, YAxis, chartType, statistic, height, ref width, chartColor, displayContent, displayFlag, filePath, ds);
    }
    /// <summary>
    ///　根据XY轴类表，设置图表
    /// </summary>
    /// <param name="XAxis">横坐标</param>
    /// <param name="YAxis">纵坐标</param>
    /// <param name="chartType">图形类型</param>
    /// <param name="statistic">统计方式</param>
    /// <param name="height">图片高度</param>
    /// <param name="width">图片宽度</param>
    /// <param name="ds">数据集</param>
    private void SetChartStyle(string XAxis, string YAxis, string chartType, string statistic, double height, ref double width, string chartColor, string displayContent, string displayFlag, string collectWayDetail, DataSet ds)
    {
        // A data set with no table or no rows leaves the chart control untouched.
        if (ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
        {
            return;
        }
        // 根据数据行数调整图表宽度
        if (displayFlag != "1")
        {
            #region 自动生成报表
            if (!chartType.Equals("5"))//排除饼状图变扁的状况
            {
                if (ds.Tables[0].Rows.Count < 6)
                {
                    // Example: 4 rows give 4 * 130 + 250 = 770 pixels whatever width was
                    // requested; 6 or more rows keep it.
                    width = ds.Tables[0].Rows.Count * 130 + 250;
                }
            }
            else//饼状图
            {
                if (ds.Tables[0].Rows.Count > 30)
                {
                    // Example: 40 rows at width 500 give 500 * (1 + 40 / 254d) ≈ 578.74, rounded
                    // by Convert.ToInt32 to 579; the d suffix avoids integer division, which would
                    // give no growth.
                    width = width * (1d + ds.Tables[0].Rows.Count / 254d);
                    width = Convert.ToInt32(width);
                }

            }

            #endregion
        }


        //给统计图赋值
        this.WebChartControl1.Series.Clear();
        Series series = new Series();
        ChartDisplayOperator chartcls = new ChartDisplayOperator();
        series = chartcls.GetWebChartSeries(ds, XAxis, YAxis, chartType, statistic, displayContent, collectWayDetail);
        ChartDisplayOperator.setChartStyle(width.ToString(), height.ToString(), this.WebChartControl1, chartColor);
        this.WebChartControl1.Series.Add(series);
        // Only non-pie types cast the diagram to XYDiagram; there the X labels are slanted by -30
        // degrees and antialiased.
        if (!chartType.Equals("5"))
        {
            //设置横坐标显示
            XYDiagram xyDig = (XYDiagram)WebChartControl1.Diagram;
            xyDig.AxisX.Label.Angle = -30;
            xyDig.AxisX.Label.Antialiasing = true;
        }


    }
    /// <summary>
    /// 根据连接过来的GUID从XML文件中提取数据
    /// </summary>
    /// <returns></returns>
    private DataSet GetData()
    {
        DataSet ds = new DataSet();
        //如果直接读取GridData,
        System.Xml.XmlDocument _sessionXml = base.SessionXml;
        // If the service call fails, the method returns a DataSet with no tables, which
        // SetChartStyle's table count check turns into no chart.
        if (MinoLix.Util.Xml.XmlOperator.GetNodeList(_sessionXml, "DataXml").Count > 0)
        {
            ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(MinoLix.Util.Xml.XmlOperator.GetNodeList(_sessionXml, "DataXml").Item(0).InnerXml);
        }
        else
        {
            string gridData;
            string returnmsg;
            if (link.CreateGUID().GetGridData(GUID,"", out gridData, out returnmsg))
            {
                ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(gridData);
            }
        }

        return ds;
    }

}
