/*
 * Turns the first table of SourceDS into one 3D bar series and adds it to Chart.Elements. Callers
 * set the public properties and then call DoCraetChart. Each row gives one bar, in row order, read
 * from the Y_AxisField column. X_AxisField is used only as a tooltip prefix. The constructor
 * presets the tooltip template, a 12 font size and full opacity.
 */
using System;
using OpenFlashChart;
using System.Collections;
using MinoLix.Util.DS;
using System.Data;


/// <summary>
///BarChartBase 的摘要说明
/// </summary>
public class BarChartBase : IChartBase
{
	private OpenFlashChart.OpenFlashChart _Chart;
	public OpenFlashChart.OpenFlashChart Chart
	{
		get { return _Chart; }
		set { _Chart = value; }
	}

	private string _X_AxisField;

	public string X_AxisField
	{
		get { return _X_AxisField; }
		set { _X_AxisField = value; }
	}

	private string _Y_AxisField;

	public string Y_AxisField
	{
		get { return _Y_AxisField; }
		set { _Y_AxisField = value; }
	}

	private DataSet _SourceDS;

	public DataSet SourceDS
	{
		get { return _SourceDS; }
		set { _SourceDS = value; }
	}

	private string _LineColour;

	public string LineColour
	{
		get { return _LineColour; }
		set { _LineColour = value; }
	}

	private string _Tooltip;

	public string Tooltip
	{
		get { return _Tooltip; }
		set { _Tooltip = value; }
	}

	private string _LineName;

	public string LineName
	{
		get { return _LineName; }
		set { _LineName = value; }
	}

	private double _FontSize;

	public double FontSize
	{
		get { return _FontSize; }
		set { _FontSize = value; }
	}
	private double _FillAlpha;

	public double FillAlpha
	{
		get { return _FillAlpha; }
		set { _FillAlpha = value; }
	}

	public BarChartBase()
	{
        _Tooltip = "#x_label#<br>#val#";
        _FontSize = 12;
        _FillAlpha = 1.0;
	}


	public void DoCraetChart()
	{
		// With no usable source data, the method returns before any series is added.
		if (DataSetUtil.IsNull(SourceDS))
		{
			return;
		}

		Bar3D Bar1 = new Bar3D();

        System.Collections.ArrayList sc1 = new System.Collections.ArrayList();

		foreach (System.Data.DataRow dr in SourceDS.Tables[0].Rows)
		{
            // A DBNull cell becomes a zero-height bar. Any other value goes through its string
            // form into Double.Parse, so non-numeric text throws a FormatException.
            Double v = dr[Y_AxisField] == DBNull.Value ? 0 : Double.Parse(dr[Y_AxisField].ToString());
            sc1.Add(new OpenFlashChart.BarValue(v));
		}

		Bar1.Values = sc1;
		Bar1.Text = LineName;
		Bar1.Colour = LineColour;
		Bar1.Alpha = FillAlpha;

        Bar1.FillAlpha = 0.5;

		// For example, X_AxisField "Month" gives the tooltip "Month:#x_label#<br>#val#".
		Bar1.Tooltip = X_AxisField + ":" + Tooltip;
		Bar1.FontSize = FontSize;

        Chart.Elements.Add(Bar1);

	}
}
