/*
 * Exposes quarterly chart data as a service by delegating to ChartsForFENNEDEX, creating a new
 * instance per call so no state is shared between requests. The pie call passes year and quarter
 * straight through. The bar call bundles chart points and a converted grid dataset into one
 * FENNEDEXChartGrid.
 */
using System.Collections.Generic;
using MinoLix.DynamicEntity.EMDataSetBase;
using System.ServiceModel.Activation;

/// <summary>
/// 季度运营数据服务
/// </summary>
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class ChartsForFENNEDEXService : IChartsForFENNEDEXService
{
    /// <summary>
    /// 获取饼图的数据
    /// </summary>
    /// <param name="statYear">统计年度</param>
    /// <param name="statSeasons">季度</param>
    /// <returns>季度运营数据服务对象</returns>
    public List<EMChartPoint> GetPieChartData(int statYear, int statSeasons)
    {
        ChartsForFENNEDEX charts = new ChartsForFENNEDEX();
        return charts.GetPieChartData(statYear, statSeasons);
    }
    /// <summary>
    /// 创建柱状图
    /// </summary>
    /// <param name="statYear">当前年度</param>
    /// <param name="contYear">对比年度</param>
    /// <returns>对比数据</returns>
    public FENNEDEXChartGrid GetBarContrastData(int statYear, int contYear)
    {
        FENNEDEXChartGrid res = new FENNEDEXChartGrid();
        EMDataSetConverter dsConv = new EMDataSetConverter();
        ChartsForFENNEDEX charts = new ChartsForFENNEDEX();
        //图表数据
        res.ChartData = charts.GetBarContrastData(statYear, contYear);
        //表格数据
        res.GridData = dsConv.GetEMDataSet(charts.BarGridData);
        return res;
    }
}

/// <summary>
/// Lets one response carry both the chart points and the tabular dataset.
/// </summary>
public class FENNEDEXChartGrid
{
    private List<EMChartPoint> _ChartData;
    public List<EMChartPoint> ChartData
    {
        get
        {
            return this._ChartData;
        }

        set
        {
            this._ChartData = value;
        }

    }

    private EMDataSet _GridData;
    public EMDataSet GridData
    {
        get
        {
            return this._GridData;
        }

        set
        {
            this._GridData = value;
        }

    }
}
