/*
 * Builds one pie series for an OpenFlashChart from the first table of a DataSet and adds it to a
 * chart the caller supplies. Callers set Chart, SourceDS, X_AxisField and Y_AxisField, optionally
 * override the constructor's styling defaults, then call DoCraetChart. Each row becomes one slice,
 * labelled by the X column and sized by the Y column.
 */
using System;
using System.Collections.Generic;
using OpenFlashChart;
using System.Data;
using MinoLix.Util.DS;

/// <summary>
/// 饼状图
/// </summary>
public class PieChartBase : IChartBase
{
    private OpenFlashChart.OpenFlashChart _Chart;
    /// <summary>
    /// 图像对象
    /// </summary>
    public OpenFlashChart.OpenFlashChart Chart 
    { 
        get { return _Chart; }
        set { _Chart = value; }
    }

    private string _X_AxisField;
    /// <summary>
    /// X轴上数据
    /// </summary>
    public string X_AxisField
    {
        get { return _X_AxisField; }
        set { _X_AxisField = value; }
    }

    private string _Y_AxisField;
    /// <summary>
    /// Y轴上数据
    /// </summary>
    public string Y_AxisField
    {
        get { return _Y_AxisField; }
        set { _Y_AxisField = value; }
    }

    private DataSet _SourceDS;
    /// <summary>
    /// 图表数据源
    /// </summary>
    public DataSet SourceDS
    {
        get { return _SourceDS; }
        set { _SourceDS = value; }
    }

    private double _FontSize;
    /// <summary>
    /// 设置字体大小
    /// </summary>
    public double FontSize
    {
        get { return _FontSize; }
        set { _FontSize = value; }
    }

    private double _PieAlpha;
    /// <summary>
    /// 饼图透明度(0-1)
    /// </summary>
    public double PieAlpha
    {
        get { return _PieAlpha; }
        set { _PieAlpha = value; }
    }

    private  bool _GradientFillMode;
    /// <summary>
    /// 饼图着色模式
    /// </summary>
    public bool GradientFillMode
    {
        get { return _GradientFillMode; }
        set { _GradientFillMode = value; }
    }

    private PieAnimateType _Animate;
    /// <summary>
    /// 获取或设置动画类型
    /// </summary>
    public PieAnimateType Animate
    {
        get { return _Animate; }
        set { _Animate = value; }
    }

    private int _AnimateVal;
    /// <summary>
    /// 动画取值
    /// </summary>
    public int AnimateVal
    {
        get { return _AnimateVal; }
        set { _AnimateVal = value; }
    }

    private string _Tooltip;
    /// <summary>
    /// 鼠标悬浮提示格式
    /// </summary>
    public string Tooltip
    {
        get { return _Tooltip; }
        set { _Tooltip = value; }
    }

    private string[] _Colours;
    /// <summary>
    /// 饼图颜色数组
    /// </summary>
    public string[] Colours
    {
        get { return _Colours; }
        set { _Colours = value; }
    }

    /// <summary>
    /// 创建视图
    /// </summary>
    public void DoCraetChart()
    {
        // When DataSetUtil.IsNull returns true for SourceDS, the method returns without adding
        // anything to Chart.
        if (DataSetUtil.IsNull(SourceDS))
            return;
        Pie pp = new Pie();//创建饼状图
        List<PieValue> _PieValues = new List<PieValue>();
        // Only Tables[0] is read; any other tables in the DataSet are ignored.
        foreach (DataRow dr in SourceDS.Tables[0].Rows)
        {
            // A DBNull Y value becomes a zero-sized slice; any other value is parsed from its
            // string form with the current culture, so text such as "abc" throws a
            // FormatException. Example: Y "12.5" with X "North" gives a 12.5 slice labelled North.
            double dTotal = dr[this.Y_AxisField] == DBNull.Value ? 0 : Double.Parse(dr[this.Y_AxisField].ToString());//统计数量
            _PieValues.Add(new PieValue(dTotal, dr[this.X_AxisField].ToString()));
        }
        pp.Values = _PieValues;
        pp.FontSize = this.FontSize;
        pp.Alpha = this.PieAlpha;
        PieAnimationSeries p1 = new PieAnimationSeries();
        // Any Animate value other than bounce falls back to a fade animation, and AnimateVal is
        // passed as the animation's value either way.
        if(this.Animate==PieAnimateType.bounce)
        {
            p1.Add(new PieAnimation("bounce",this.AnimateVal));
        }
        else
        {
            p1.Add(new PieAnimation("fade", this.AnimateVal));
        }
        pp.Animate = p1;//设置饼图动画效果
        pp.GradientFillMode = this.GradientFillMode;
        pp.FillAlpha = 1;// 页面上方不显示方块标记
        pp.Colour = "#000000";//页面上方字体颜色

        pp.Colours = _Colours;//设置饼图颜色
        // The hover text is built from the column names: with X_AxisField "Area" and Y_AxisField
        // "Qty" it begins "Area:#label# Qty：#val#". The #...# tokens are filled in per slice by
        // the chart.
        pp.Tooltip = this.X_AxisField + ":#label#" + " " + this.Y_AxisField + "：#val# 总计: #total#  <br/>统计： #percent# of 100%";//鼠标移动数据
        // Chart must be set before this call, otherwise this line throws a NullReferenceException.
        this.Chart.AddElement(pp);//添加饼图至视图

    }
    /// <summary>
    /// 饼图动画类型
    /// </summary>
    public enum PieAnimateType
    {
        /// <summary>
        /// 弹出
        /// </summary>
        bounce,
        /// <summary>
        /// 逐渐显示
        /// </summary>
        fade
    }

    /// <summary>
    /// Defaults are font size 12, half-transparent slices (alpha 0.5), gradient fill on, a fade
    /// animation with value 5, and seven slice colours; Chart, SourceDS and the axis fields stay
    /// null until set.
    /// </summary>
    public PieChartBase()
    {
        this._FontSize = 12;
        this._PieAlpha = 0.5 ;
        this._GradientFillMode = true ;
        this._Animate = PieAnimateType.fade;
        this._AnimateVal = 5;
        this._Tooltip = "#label# 数量：#val# 总计: #total#  <br/>统计： #percent# of 100%";
        this._Colours = new string[] { "#ff0000", "#6600ff", "#ffcc66", "#3399ff", "#f2f200", "#66ffff", "#00cc00" };
    }
}
