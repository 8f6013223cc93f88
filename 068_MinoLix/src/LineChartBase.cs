/*
 * Turns one numeric column of a DataSet into a single line series and adds it to an OpenFlashChart
 * chart. The caller sets the chart, the source data, the Y field and the style properties, and
 * then calls DoCraetChart. DoCraetChart reads only the first table, maps each row's Y value to a
 * dot, picks a hollow or a plain line from LineTytpe, and copies the style settings onto it. The X
 * field does not feed the values and only prefixes the dot tooltip.
 */
using System;
using System.Collections;
using System.Data;
using MinoLix.Util.DS;
using OpenFlashChart;

/// <summary>
/// 折线图
///</summary>
public class LineChartBase : IChartBase
{
    public enum LineChartType
    {
        LineHollow = 0,
        Line = 1
    }

    private LineChartType _LineTytpe;
    private OpenFlashChart.OpenFlashChart _Chart;
    private string _X_AxisField;
    private string _Y_AxisField;
    private DataSet _SourceDS;
    private int _HaloSize;
    /// <summary>
    /// The line width defaults to 2 and the dot style to hollow-dot unless the caller sets them.
    /// </summary>
    private int _LineWidth = 2;
    private int _DotSize;
    /// <summary>
    /// #x_label# and #val# are tooltip placeholders that the chart fills in for each dot.
    /// </summary>
    private string _DotStyleType_Tip = "#x_label#<br>#val#";
    private string _DotStyleType = "hollow-dot";
    private string _LineColor;
    private string _LineDotColor;
    private string _LineName;

    public LineChartType LineTytpe
    {
        get { return _LineTytpe; }
        set { _LineTytpe = value; }
    }

    public OpenFlashChart.OpenFlashChart Chart
    {
        get { return _Chart; }
        set { _Chart = value; }
    }

    public string X_AxisField
    {
        get { return _X_AxisField; }
        set { _X_AxisField = value; }
    }

    public string Y_AxisField
    {
        get { return _Y_AxisField; }
        set { _Y_AxisField = value; }
    }

    public DataSet SourceDS
    {
        get { return _SourceDS; }
        set { _SourceDS = value; }
    }

    public int HaloSize
    {
        get { return _HaloSize; }
        set { _HaloSize = value; }
    }

    public int LineWidth
    {
        get { return _LineWidth; }
        set { _LineWidth = value; }
    }

    public int DotSize
    {
        get { return _DotSize; }
        set { _DotSize = value; }
    }

    public string DotStyleType_Tip
    {
        get { return _DotStyleType_Tip; }
        set { _DotStyleType_Tip = value; }
    }

    public string DotStyleType
    {
        get { return _DotStyleType; }
        set { _DotStyleType = value; }
    }

    public string LineColor
    {
        get { return _LineColor; }
        set { _LineColor = value; }
    }

    public string LineDotColor
    {
        get { return _LineDotColor; }
        set { _LineDotColor = value; }
    }

    public string LineName
    {
        get { return _LineName; }
        set { _LineName = value; }
    }

    public LineChartBase()
    {
    }

    /// <summary>
    /// 生成折线并加入图表
    /// </summary>
    public void DoCraetChart()
    {
        // With no usable DataSet the method returns before it touches Chart, so nothing is added.
        if (DataSetUtil.IsNull(SourceDS))
        {
            return;
        }
        ArrayList values = new ArrayList();
        foreach (DataRow row in SourceDS.Tables[0].Rows)
        {
            // DBNull becomes 0. Other values go through their string form and double.Parse, which
            // uses the current culture and throws on non-numeric text, so "12.5" gives 12.5.
            double value = row[Y_AxisField] == DBNull.Value ? 0d : double.Parse(row[Y_AxisField].ToString());
            values.Add(new LineDotValue(value));
        }

        LineBase line;
        if (LineTytpe == LineChartType.LineHollow)
        {
            line = new LineHollow();
        }
        else if (LineTytpe == LineChartType.Line)
        {
            line = new Line();
        }
        else
        {
            // A LineTytpe outside the two enum members, such as (LineChartType)5, adds nothing to
            // the chart.
            return;
        }

        line.Values = values;
        line.Colour = LineColor;
        line.HaloSize = HaloSize;
        line.Width = LineWidth;
        line.Text = LineName;
        line.DotSize = DotSize;
        // With X_AxisField "Month" and the default tip, the tooltip becomes
        // "Month:#x_label#<br>#val#".
        line.DotStyleType.Tip = X_AxisField + ":" + DotStyleType_Tip;
        line.DotStyleType.Type = DotStyleType;
        line.DotStyleType.Colour = LineDotColor;
        // Chart must be set before this call, because a null Chart throws here after the line has
        // been built.
        Chart.AddElement(line);
    }
}
