/*
 * Builds an OpenFlashChart chart from a stored scheme. CreatChart loads the scheme's main row and
 * its per-series rows through the remote chart data service. It then fetches one source DataSet
 * per series, by user and year on a desk page or by GUID on a contract page, and normalizes them
 * together through FlashChartDataDisposer. Each series is drawn with the line, bar, area or pie
 * builder, and the axes, legends and tooltip are then styled from the main row. The properties
 * must be set before CreatChart runs, and YearDict is filled while data loads and read later when
 * series names are expanded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OpenFlashChart;
using System.Collections;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using System.Linq;
using System.Security;

public class CreatChartWithScheme : IFlashChartCreator
{

    /// <summary>
    /// Selects how series data is fetched: DeskPage loads by user and search year, ContractPage
    /// loads by one GUID per series taken from GuidList.
    /// </summary>
    public enum CreatType
    {
        DeskPage,
        ContractPage
    }
    private CreatChartWithScheme.CreatType _ChartCreatType;
    public CreatChartWithScheme.CreatType ChartCreatType
    {
        get { return _ChartCreatType; }
        set { _ChartCreatType = value; }
    }
    private int _SchemeID;
    public int SchemeID
    {
        get { return _SchemeID; }
        set { _SchemeID = value; }
    }

    private string _UserID;
    public string UserID
    {
        get { return _UserID; }
        set { _UserID = value; }
    }
    /// <summary>
    /// When true, each series' chart type comes from ChartTypeXml instead of the scheme's ChartType
    /// column.
    /// </summary>
    private bool _UseApointChartType;
    public bool UseApointChartType
    {
        get { return _UseApointChartType; }
        set { _UseApointChartType = value; }
    }
    /// <summary>
    /// XML whose first node has one child per series; the inner text of child i is the chart type
    /// used for series i.
    /// </summary>
    private string _ChartTypeXml;
    public string ChartTypeXml
    {
        get { return _ChartTypeXml; }
        set { _ChartTypeXml = value; }
    }

    /// <summary>
    /// Either a plain integer year applied to every series, or XML whose children carry an "id"
    /// attribute (a series OrderID) and a year as text.
    /// </summary>
    private string _SearchYear;
    public string SearchYear
    {
        get { return _SearchYear; }
        set { _SearchYear = value; }
    }
    /// <summary>
    /// Overwritten by CreatChart with the number of series rows in the scheme.
    /// </summary>
    private int _SeriesCount;
    public int SeriesCount
    {
        get { return _SeriesCount; }
        set { _SeriesCount = value; }
    }

    /// <summary>
    /// After CreatChart this holds the chart type of the last series processed.
    /// </summary>
    private string _ChartTypeReCord;
    public string ChartTypeReCord
    {
        get { return _ChartTypeReCord; }
        set { _ChartTypeReCord = value; }
    }
    /// <summary>
    /// After CreatChart this holds a copy of the last series' source data.
    /// </summary>
    private DataSet _OneSeriesDS;
    public DataSet OneSeriesDS
    {
        get { return _OneSeriesDS; }
        set { _OneSeriesDS = value; }
    }

    /// <summary>
    /// XML whose first node must have exactly one child per series; child i's inner text is the
    /// GUID that loads series i on a contract page.
    /// </summary>
    private string _GuidList;
    public string GuidList
    {
        get { return _GuidList; }
        set { _GuidList = value; }
    }




    /// <summary>
    /// Exceptions from the service, XML parsing or missing columns propagate to the caller; there
    /// is no partial result.
    /// </summary>
    public OpenFlashChart.OpenFlashChart CreatChart()
    {
        OpenFlashChart.OpenFlashChart chart = new OpenFlashChart.OpenFlashChart();
        DataSet ScmDS = GetSchemeDS(SchemeID);
        if (DataSetUtil.IsEmptyRows(ScmDS))
        {
           
            throw new Exception("不存在当前方案！");
        }

        // One row per series, in the same index order later used for the fetched source data, the
        // chart type XML and the GUID list.
        DataSet SharmDS = GetSchemeDSForGraph(SchemeID);
        if (DataSetUtil.IsEmptyRows(SharmDS))
        {
           
            throw new Exception("不存在当前方案！");
        }
        this.SeriesCount = SharmDS.Tables[0].Rows.Count;

        XmlDocument guidXml = new XmlDocument();
        int colorCount = 0;

        // On a contract page the GUID count is checked before any data is fetched, so
        // GetSourceDataGrs can index GuidDoc children by series position.
        if (ChartCreatType == CreatType.ContractPage)
        {
            guidXml = XmlOperator.Load(GuidList);
            colorCount = guidXml.ChildNodes[0].ChildNodes.Count;
            if (colorCount != SeriesCount)
            {
                throw new Exception("数据库配置的方案与现有的数据源不匹配");
            }
        }





        // Only the first row of the scheme table is used for titles, axis names and colours.
        DataRow ScmDr = ScmDS.Tables[0].Rows[0];
        string tmpTitle = ScmDr["SchemeName"] == System.DBNull.Value ? "" : ScmDr["SchemeName"].ToString();
        string tmpX_AxisName = ScmDr["X_AxisName"].ToString();
        string tmpY_AxisName = ScmDr["Y_AxisName"].ToString();
        string tmpSchchemeBgColor = ScmDr["SchemeBgColor"] == System.DBNull.Value ? "" : ScmDr["SchemeBgColor"].ToString();
        string tmpSchemeXGridColour = ScmDr["SchemeXGridColour"] == System.DBNull.Value ? "" : ScmDr["SchemeXGridColour"].ToString();
        string tmpSchemeYGridColour = ScmDr["SchemeYGridColour"] == System.DBNull.Value ? "" : ScmDr["SchemeYGridColour"].ToString();
        string tmpX_LegendStyle = ScmDr["X_LegendStyle"] == System.DBNull.Value ? "" : ScmDr["X_LegendStyle"].ToString();
        string tmpY_LegendStyle = ScmDr["Y_LegendStyle"] == System.DBNull.Value ? "" : ScmDr["Y_LegendStyle"].ToString();
        string tmpX_AxisColor = ScmDr["X_AxisColor"] == System.DBNull.Value ? "" : ScmDr["X_AxisColor"].ToString();
        string tmpY_AxisColor = ScmDr["Y_AxisColor"] == System.DBNull.Value ? "" : ScmDr["Y_AxisColor"].ToString();
        string tmpTitleStyle = ScmDr["SchemeTitleStyle"] == System.DBNull.Value ? "" : ScmDr["SchemeTitleStyle"].ToString();//获取标题样式
        // Each of these three locals ends the loop holding the last series' value, so the X
        // labels, the X field and the pie/line decision below all come from the last series.
        string mainX_AxisName = "";//定义X轴字段
        DataSet ChartDS = new DataSet();//定义一个通用的数据集装载用于生成图表的数据源
        List<double> list = new List<double>();//定义一个泛型集合，用于装载序列的最大值，添加到集合中，以便排序找到最大值


        string mainChartType = "";//定义主要的图表类型
        // All series are fetched and normalized together before any is drawn, because the disposer
        // may align their dates across series.
        DataSet[] sourceDSgrs = GetSourceDataGrs(SharmDS, this.UserID, this.SearchYear, guidXml);
        for (int i = 0; i < SeriesCount; i++)
        {


            XmlDocument apointChartTypeXml;
            if (UseApointChartType)
            {
                apointChartTypeXml = new XmlDocument();
                // The XML is reloaded on every pass; with fewer children than series,
                // ChildNodes[i] yields null and reading InnerText throws.
                apointChartTypeXml = XmlOperator.Load(ChartTypeXml);

                mainChartType = apointChartTypeXml.ChildNodes[0].ChildNodes[i].InnerText;


            }
            else
            {
                // A null ChartType column falls back to a line chart.
                mainChartType = SharmDS.Tables[0].Rows[i]["ChartType"] == DBNull.Value ? "LineChart" : SharmDS.Tables[0].Rows[i]["ChartType"].ToString();
            }
            string SeriesName = SharmDS.Tables[0].Rows[i]["SeriesName"] == DBNull.Value ? "" : SharmDS.Tables[0].Rows[i]["SeriesName"].ToString();
            string SeriesColor = SharmDS.Tables[0].Rows[i]["SeriesColor"] == DBNull.Value ? "" : SharmDS.Tables[0].Rows[i]["SeriesColor"].ToString();
            string X_AxisFieldName = SharmDS.Tables[0].Rows[i]["X_AxisFieldName"] == DBNull.Value ? "" : SharmDS.Tables[0].Rows[i]["X_AxisFieldName"].ToString();
            mainX_AxisName = X_AxisFieldName;
            string Y_AxisFieldName = SharmDS.Tables[0].Rows[i]["Y_AxisFieldName"] == DBNull.Value ? "" : SharmDS.Tables[0].Rows[i]["Y_AxisFieldName"].ToString();
            int l = int.Parse(SharmDS.Tables[0].Rows[i]["OrderID"].ToString());
            string SeriesDotColor = SharmDS.Tables[0].Rows[i]["SeriesDotColor"] == DBNull.Value ? "" : SharmDS.Tables[0].Rows[i]["SeriesDotColor"].ToString();

            DataSet SourceDS = new DataSet();
            SourceDS = sourceDSgrs[i];
            double max = 0;
            // The largest Y value per series goes into list; DBNull counts as 0 and a non-numeric
            // value makes double.Parse throw.
            foreach (DataRow dr in SourceDS.Tables[0].Rows)
            {
                double tmpY = dr[Y_AxisFieldName] == DBNull.Value ? 0 : double.Parse(dr[Y_AxisFieldName].ToString());
                if (tmpY > max)
                {
                    max = tmpY;
                }
            }
            list.Add(max);


            // Every pass overwrites these copies, so only the last series' data survives the loop.
            ChartDS = SourceDS.Copy();
            OneSeriesDS = SourceDS.Copy();
            ChartTypeReCord = mainChartType;
            // Types outside these four cases draw nothing for that series, yet its maximum still
            // counts toward the Y range.
            switch (mainChartType)
            {
                case "LineChart":
                    CreatLineChart(SeriesName, SeriesColor, X_AxisFieldName, Y_AxisFieldName, SeriesDotColor, SourceDS, chart);
                    break;
                case "BarChart":
                    CreatBarChart(SeriesName, SeriesColor, X_AxisFieldName, Y_AxisFieldName, SeriesDotColor, SourceDS, chart);
                    break;
                case "AreaChart":
                    CreatAreaChart(SeriesName, SeriesColor, X_AxisFieldName, Y_AxisFieldName, SeriesDotColor, SourceDS, chart);
                    break;
                case "PieChart":
                    CreatPieChart(SeriesName, SeriesColor, X_AxisFieldName, Y_AxisFieldName, SourceDS, chart);
                    break;
            }

        }

        //设置主要配置项:图表Bgcolor，图表标题，柱状图的底色，用户需要GridColor。
        if (!string.IsNullOrEmpty(tmpSchchemeBgColor))
        {
            chart.Bgcolor = tmpSchchemeBgColor;
        }
        // The title text is always set, empty when SchemeName is null.
        chart.Title = new Title(tmpTitle);
        if (!string.IsNullOrEmpty(tmpSchemeXGridColour))
        {
            chart.Title.Style = tmpTitleStyle;
        }


        //设置Y轴
        if (mainChartType != "PieChart")
        {
            double theMax = list.Max();
            // The top is the maximum plus one so the highest point stays below the edge. Example:
            // maximum 70.4 gives top 71 and step 10; a maximum under 3.5 gives step 1.
            int y_asix_Max = Convert.ToInt32(theMax) + 1;
            int step = Math.Max(1, Convert.ToInt32(theMax / 7));
            chart.Y_Axis.SetRange(0, y_asix_Max, step);
            IList<string> labels = new List<string>();


            // X labels come from the last series' rows; values that parse as DateTime are shown as
            // short dates in the current culture, others verbatim.
            foreach (DataRow dr in ChartDS.Tables[0].Rows)
            {
                try
                {
                    DateTime tmpDate = DateTime.Parse(dr[mainX_AxisName].ToString());
                    string tmpStr = tmpDate.ToShortDateString();
                    labels.Add(tmpStr);
                }
                catch
                {
                    labels.Add(dr[mainX_AxisName].ToString());
                }
            }

            chart.Y_Legend = new Legend(tmpY_AxisName);
            if (!string.IsNullOrEmpty(tmpSchemeXGridColour))
            {
                chart.Y_Legend.Style = tmpX_LegendStyle;
            }
            chart.X_Legend = new Legend(tmpX_AxisName);
            if (!string.IsNullOrEmpty(tmpSchemeXGridColour))
            {
                chart.X_Legend.Style = tmpY_LegendStyle;
            }

            if (!string.IsNullOrEmpty(tmpSchemeXGridColour))
            {
                chart.X_Axis.GridColour = tmpSchemeXGridColour;
            }
            if (!string.IsNullOrEmpty(tmpSchemeYGridColour))
            {
                chart.Y_Axis.GridColour = tmpSchemeYGridColour;
            }
            // Keeping the Y axis offset off lets it start at 0, while the X offset leaves room at
            // both ends for bars.
            chart.Y_Axis.Offset = false;
            chart.X_Axis.Offset = true;
            chart.X_Axis.SetLabels(labels);
            // Bar, area and other non-line charts get 3D axis depth; line charts stay flat.
            if (mainChartType != "LineChart")
            {
                chart.X_Axis.Axis3D = 10;
                chart.Y_Axis.Axis3D = 5;
            }
            //设置坐称轴颜色
            chart.X_Axis.Colour = tmpX_AxisColor;
            chart.Y_Axis.Colour = tmpY_AxisColor;

            //设置提示框
            chart.Tooltip = new ToolTip("Global tip：#val#");
            chart.Tooltip.Shadow = true;
            chart.Tooltip.MouseStyle = ToolTipStyle.CLOSEST;
        }

        return chart;
    }
    //根据用户交互的数据类型获取数据源
    private DataSet[] GetSourceDataGrs(DataSet SchemeDSForGraph, string UserID, string searchYearStr, XmlDocument GuidDoc)
    {
        bool IsSearchByYear = false;
        int SearchYear;
        // A non-integer year string is taken as XML mapping series order IDs to years; a repeated
        // id makes Dictionary.Add throw.
        if (!int.TryParse(searchYearStr, out SearchYear))
        {
            XmlDocument searchYearDoc = new XmlDocument();
            searchYearDoc.LoadXml(searchYearStr);
            foreach (XmlNode node in searchYearDoc.FirstChild.ChildNodes)
            {
                int id = Int32.Parse(node.Attributes["id"].Value);
                int year = Int32.Parse(node.InnerText);
                YearDict.Add(id, year);
            }
            IsSearchByYear = true;
        }


        int RecordCount = SchemeDSForGraph.Tables[0].Rows.Count;
        DataSet[] DisposeDataDSGrs = new DataSet[RecordCount];
        // These are overwritten on every pass, so the disposal type, the X field type and the
        // field names of the last series decide how every series is normalized.
        string DisposeDataType = "", X_AsixFieldType = "";
        string X_AxisFieldName = "", Y_AxisFieldName = "";
        for (int i = 0; i < RecordCount; i++)
        {
            int order = int.Parse(SchemeDSForGraph.Tables[0].Rows[i]["OrderID"].ToString());
            X_AxisFieldName = SchemeDSForGraph.Tables[0].Rows[i]["X_AxisFieldName"].ToString();
            Y_AxisFieldName = SchemeDSForGraph.Tables[0].Rows[i]["Y_AxisFieldName"].ToString();
            if (ChartCreatType == CreatType.DeskPage)
            {
                if (IsSearchByYear)
                {
                    // Each series reads its own year by OrderID; an order with no entry throws
                    // KeyNotFoundException.
                    DisposeDataDSGrs[i] = GetSourceData(SchemeID, order, UserID, YearDict[order], out DisposeDataType, out X_AsixFieldType);
                }
                else
                {
                    DisposeDataDSGrs[i] = GetSourceData(SchemeID, order, UserID, SearchYear, out DisposeDataType, out X_AsixFieldType);
                }
            }
            else
            {
                // The GUID is taken by position i, matching the count check done in CreatChart.
                string guid = GuidDoc.ChildNodes[0].ChildNodes[i].InnerText;
                DisposeDataDSGrs[i] = GetSourceDataByGuid(SchemeID, order, guid, UserID, out DisposeDataType, out X_AsixFieldType);
            }
        }
        DisposeDataDSGrs = DispoDataByDisposeDataType(DisposeDataDSGrs, DisposeDataType, X_AsixFieldType, X_AxisFieldName, Y_AxisFieldName);
        return DisposeDataDSGrs;
    }
    //根据数据类型对按月视图数据统一处理
    private DataSet[] DispoDataByDisposeDataType(DataSet[] DisposeDataDSGrs, string DisposeDataType, string X_AsixFieldType, string X_AxisFieldName, string Y_AxisFieldName)
    {
        FlashChartDataDisposer DataDispoer = new FlashChartDataDisposer();

        switch (DisposeDataType)
        {
            case "GetFullYearSeason":
            case "GetFullYearMonth"://全年每月数据
                {
                    for (int i = 0; i < DisposeDataDSGrs.Length; i++)
                    {
                        DisposeDataDSGrs[i] = DataDispoer.GetDSByDisposeDataType(DisposeDataDSGrs[i], DisposeDataType, "2011-1-1", "2011-1-1", X_AxisFieldName);
                    }
                    break;
                }
            case "GetAppointDateMonth":
            case "GetAppointDataDay"://查看某月或者某日数据
                {
                    // The earliest and latest time across all series form one common range, so
                    // every series is expanded or trimmed to the same span.
                    string[] MinAndMaxTimer = DataDispoer.GetDataSourceMinAndMaxTime(DisposeDataDSGrs, X_AsixFieldType, X_AxisFieldName);
                    for (int i = 0; i < DisposeDataDSGrs.Length; i++)
                    {
                        DisposeDataDSGrs[i] = DataDispoer.GetDSByDisposeDataType(DisposeDataDSGrs[i], DisposeDataType, MinAndMaxTimer[0], MinAndMaxTimer[1], X_AxisFieldName);
                    }
                    break;
                }
            case "GetIntersectDay"://获取几个数据源的交集日期，用于生成月视图
                {
                    for (int i = 0; i < DisposeDataDSGrs.Length; i++)
                    {
                        // The full-day list is recomputed on every pass from the array, which by
                        // then already holds the earlier series in their processed form.
                        string[] FullDays = DataDispoer.GetDSFullDays(DisposeDataDSGrs, X_AxisFieldName);
                        DisposeDataDSGrs[i] = DataDispoer.GetDSByIntersectDay(FullDays, DisposeDataDSGrs[i], X_AxisFieldName);
                    }
                    break;
                }
            case "ReOrderDS"://根据数据时间的先后顺序排序
                {
                    for (int i = 0; i < DisposeDataDSGrs.Length; i++)
                    {
                        DisposeDataDSGrs[i] = DataDispoer.GetDSByDisposeDataType(DisposeDataDSGrs[i], DisposeDataType, "2011-1-1", "2011-1-1", X_AxisFieldName);
                    }
                    break;
                }

        }
        return DisposeDataDSGrs;
    }
    //创建饼图
    private void CreatPieChart(string SeriesName, string SeriesColor, string X_AxisFieldName, string Y_AxisFieldName, DataSet SourceDS, OpenFlashChart.OpenFlashChart chart)
    {

        PieChartBase p = new PieChartBase();
        p.Chart = chart;
        p.Animate = PieChartBase.PieAnimateType.fade; ;
        p.SourceDS = SourceDS;
        p.X_AxisField = X_AxisFieldName;
        p.Y_AxisField = Y_AxisFieldName;
        p.DoCraetChart();
    }
    //创建区域图
    private void CreatAreaChart(string SeriesName, string SeriesColor, string X_AxisFieldName, string Y_AxisFieldName, string SeriesDotColor, DataSet SourceDS, OpenFlashChart.OpenFlashChart chart)
    {

        AreaChartBase a = new AreaChartBase();
        a.Chart = chart;
        a.LineColour = SeriesColor;
        a.LineName = ParseSeriesName(SeriesName);
        a.SourceDS = SourceDS;
        a.X_AxisField = X_AxisFieldName;
        a.Y_AxisField = Y_AxisFieldName;
        a.DoCraetChart();
    }
    //创建柱状图
    private void CreatBarChart(string SeriesName, string SeriesColor, string X_AxisFieldName, string Y_AxisFieldName, string SeriesDotColor, DataSet SourceDS, OpenFlashChart.OpenFlashChart chart)
    {

        BarChartBase p = new BarChartBase();
        p.Chart = chart;
        p.LineColour = SeriesColor;
        p.LineName = ParseSeriesName(SeriesName);
        p.SourceDS = SourceDS;
        p.X_AxisField = X_AxisFieldName;
        p.Y_AxisField = Y_AxisFieldName;
        p.DoCraetChart();
    }
    //创建线图
    private void CreatLineChart(string SeriesName, string SeriesColor, string X_AxisFieldName, string Y_AxisFieldName, string SeriesDotColor, DataSet SourceDS, OpenFlashChart.OpenFlashChart chart)
    {

        LineChartBase l = new LineChartBase();
        l.Chart = chart;
        l.LineColor = SeriesColor;
        l.LineDotColor = SeriesDotColor;
        l.LineName = ParseSeriesName(SeriesName);
        l.SourceDS = SourceDS;
        l.X_AxisField = X_AxisFieldName;
        l.Y_AxisField = Y_AxisFieldName;
        l.DoCraetChart();
    }

    //获取方案图形数据的DataSet
    public DataSet GetSchemeDSForGraph(int SchemeID)
    {
        AccessROServer Client = new AccessROServer();
        DataSet SchemeDS = new DataSet();
        string DataStr;
        string errString;
        if (Client.GetFalshChartDataService().GetChartSchemeDSForGraph(SchemeID, out DataStr, out errString))
        {
            SchemeDS = DSXmlConvertor.GetDSFromXml(DataStr);
        }
        else
        {
            throw new Exception(errString);
        }
        return SchemeDS;
    }
    //获取方案主表的DataSet
    private DataSet GetSchemeDS(int SchemeID)
    {
        AccessROServer Client = new AccessROServer();
        DataSet SchemeDS = new DataSet();
        string DataStr;
        string errString;
        if (Client.GetFalshChartDataService().GetFlashChartSchemeDS(SchemeID, out  DataStr, out errString))
        {
            SchemeDS = DSXmlConvertor.GetDSFromXml(DataStr);
        }
        else
        {
            throw new Exception(errString);
        }
        return SchemeDS;
    }
    //获取单个序列的DataSet
    public DataSet GetSourceData(int SchemeID, int OrderID, string UserID, int SearchYear, out string DisposeDataType, out string OutX_AxisFieldType)
    {
        AccessROServer Client = new AccessROServer();
        DataSet SourceDS = new DataSet();
        string DataStr;
        string errString;
        if (Client.GetFalshChartDataService().GetModelTypChartData(SchemeID, OrderID, SearchYear, UserID, out  DataStr, out DisposeDataType, out OutX_AxisFieldType, out errString))
        {
            SourceDS = DSXmlConvertor.GetDSFromXml(DataStr);
        }
        else
        {
            throw new Exception(errString);
        }
        return SourceDS;
    }
    //解析系列名称
    private string ParseSeriesName(string seriesName)
    {
        if (seriesName.ToLower().Contains("@@year"))
        {
            int YearID = int.Parse(seriesName.Split('|')[1]);
            string SearchText = seriesName.Split('|')[0];
            seriesName = SearchText.Replace("@@Year", YearDict[YearID].ToString()).Replace("@@year", YearDict[YearID].ToString());
        }
        return seriesName;
    }
    //获取单个序列的DataSet
    private DataSet GetSourceDataByGuid(int SchemeID, int OrderID, string Guid, string UserID, out string DisposeDataType, out string OutX_AxisFieldType)
    {
        AccessROServer Client = new AccessROServer();
        DataSet SourceDS = new DataSet();
        string DataStr;
        string errString;
        if (Client.GetFalshChartDataService().GetChartSourceDSByGuid(SchemeID, OrderID, Guid, UserID, out  DataStr, out DisposeDataType, out OutX_AxisFieldType, out errString))
        {
            SourceDS = DSXmlConvertor.GetDSFromXml(DataStr);
        }
        else
        {
            throw new Exception(errString);
        }
        return SourceDS;
    }


    /// <summary>
    /// Maps a series OrderID to its year; it is filled only from XML SearchYear input and is read
    /// by GetSourceDataGrs and ParseSeriesName.
    /// </summary>
    Dictionary<int, int> YearDict;

    public CreatChartWithScheme()
    {
        YearDict = new Dictionary<int, int>();
    }
}
