/*
 * Builds one OpenFlashChart area series from the first table of a DataSet and appends it to a
 * chart the caller supplies. Callers set Chart, SourceDS, Y_AxisField and the styling properties,
 * then call DoCraetChart. That method reads each row's Y value in row order, copies the style
 * properties onto a new Area element and adds it to Chart. The constructor sets line width,
 * tooltip template, fill opacity and fill colour. HaloSize, DotSize, LineColour and LineName stay
 * at their type defaults (0 or null) unless set.
 */
using System;
using System.Collections;
using System.Data;
using OpenFlashChart;

/// <summary>
///AreaChartBase 的摘要说明
/// </summary>
public class AreaChartBase : IChartBase
{
    /// <summary>
    /// Flash图表，将显示在图表控件上
    /// </summary>
    private OpenFlashChart.OpenFlashChart _Chart;
    /// <summary>
    /// 图表X轴字段，对应数据列对像的"Name"，统计分类，如某一年，月份等
    /// </summary>
    private string _X_AxisField;
    /// <summary>
    /// 图表Y轴字段，对应数据列对像的"Value"，统计数据值
    /// </summary>
    private string _Y_AxisField;
    /// <summary>
    /// 数据源集，从数据库中返回的数据集
    /// </summary>
    private DataSet _SourceDS;
    /// <summary>
    /// 图表的线条圆光度
    /// </summary>
    private double _HaloSize;
    /// <summary>
    /// 线条宽度
    /// </summary>
    private int _LineWidth;
    /// <summary>
    /// 图表的线条节点圆的圆心大小
    /// </summary>
    private int _DotSize;
    /// <summary>
    /// 图表提示信息
    /// </summary>
    private string _Tooltip;
    /// <summary>
    /// 图表线条的组值颜色
    /// </summary>
    private string _LineColour;
    /// <summary>
    /// 图表线条名称
    /// </summary>
    private string _LineName;
    /// <summary>
    /// 区域图的填充透明度，默认值为0.5
    /// </summary>
    private double _FillAlpha;
    /// <summary>
    /// 区域图填充颜色
    /// </summary>
    private string _FillColor;

    /// <summary>
    /// Flash图表，将显示在图表控件上
    /// </summary>
    public OpenFlashChart.OpenFlashChart Chart
    {
        get { return _Chart; }
        set { _Chart = value; }
    }

    /// <summary>
    /// 图表X轴字段，对应数据列对像的"Name"，统计分类，如某一年，月份等
    /// </summary>
    public string X_AxisField
    {
        get { return _X_AxisField; }
        set { _X_AxisField = value; }
    }

    /// <summary>
    /// 图表Y轴字段，对应数据列对像的"Value"，统计数据值
    /// </summary>
    public string Y_AxisField
    {
        get { return _Y_AxisField; }
        set { _Y_AxisField = value; }
    }

    /// <summary>
    /// 数据源集，从数据库中返回的数据集
    /// </summary>
    public DataSet SourceDS
    {
        get { return _SourceDS; }
        set { _SourceDS = value; }
    }

    /// <summary>
    /// 图表的线条圆光度
    /// </summary>
    public double HaloSize
    {
        get { return _HaloSize; }
        set { _HaloSize = value; }
    }

    /// <summary>
    /// 线条宽度
    /// </summary>
    public int LineWidth
    {
        get { return _LineWidth; }
        set { _LineWidth = value; }
    }

    /// <summary>
    /// 图表的线条节点圆的圆心大小
    /// </summary>
    public int DotSize
    {
        get { return _DotSize; }
        set { _DotSize = value; }
    }

    /// <summary>
    /// 图表提示信息
    /// </summary>
    public string Tooltip
    {
        get { return _Tooltip; }
        set { _Tooltip = value; }
    }

    public double FillAlpha
    {
        get { return _FillAlpha; }
        set { _FillAlpha = value; }
    }

    public string FillColor
    {
        get { return _FillColor; }
        set { _FillColor = value; }
    }

    /// <summary>
    /// 图表线条的组值颜色
    /// </summary>
    public string LineColour
    {
        get { return _LineColour; }
        set { _LineColour = value; }
    }

    /// <summary>
    /// 图表线条名称
    /// </summary>
    public string LineName
    {
        get { return _LineName; }
        set { _LineName = value; }
    }

    /// <summary>
    /// Only four defaults are set here. The tooltip template keeps its #x_label# and #val# tokens
    /// as literal text and is passed on to the chart unchanged, apart from the prefix added in
    /// DoCraetChart.
    /// </summary>
    public AreaChartBase()
    {
        _LineWidth = 2;
        _Tooltip = "#x_label#<br>#val#";
        _FillAlpha = 0.5;
        _FillColor = "#66ffff";
    }

    /// <summary>
    /// Preconditions are that Chart must already be assigned, because the element is added to it at
    /// the end, and Y_AxisField must name a column of the first table. When DataSetUtil.IsNull
    /// reports the source set, the method returns without touching Chart.
    /// </summary>
    public void DoCraetChart()
    {
        if (MinoLix.Util.DS.DataSetUtil.IsNull(SourceDS))
        {
            return;
        }

        OpenFlashChart.Area myArea = new OpenFlashChart.Area();

        ArrayList al = new ArrayList();

        //将数据逐条传入到图表对象当中
        foreach (DataRow dr in SourceDS.Tables[0].Rows)
        {
            // A DBNull cell becomes 0. Any other value goes through ToString and double.Parse,
            // which throws FormatException on non-numeric text. Cells "12.5", DBNull and "7" give
            // the values [12.5, 0, 7].
            double dblTemp = dr[Y_AxisField] == DBNull.Value ? 0 : double.Parse(dr[Y_AxisField].ToString());

            al.Add(dblTemp);
        }

        myArea.Values = al;

        myArea.HaloSize = HaloSize;
        myArea.Width = LineWidth;
        myArea.DotSize = DotSize;
        myArea.Colour = LineColour;
        // X_AxisField is not used to read row data. Its text only prefixes the tooltip, so "年份"
        // with the default template gives "年份:#x_label#<br>#val#".
        myArea.Tooltip = X_AxisField + ":" + Tooltip;
        myArea.FillAlpha = FillAlpha;
        myArea.FillColor = FillColor;

        myArea.Text = LineName;

        this.Chart.AddElement(myArea);
    }
}
