/*
 * Serves comparison-chart requests over WCF by delegating to ContrastDataChart. GetChartData
 * builds one ContrastDataChart from the schema, year and season arguments, then gathers its chart
 * entity, its grid data (converted by EMDataSetConverter) and its configuration XML into a single
 * EMChartGridEntity. No state is kept between calls, because each call creates its own helper
 * objects.
 */
using ContractMgrService;
using ContractMgrService.ROService;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;

/// <summary>
/// Allowed lets the service run whether or not the host enables ASP.NET compatibility mode.
/// </summary>
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)] 
public class EMContrastDataChartService : IEMContrastDataChartService
{
    /// <summary>
    /// 获取比对图表配置信息
    /// </summary>
    public List<ContrastDataChartEntity> GetContrastDataConfigEntity(int funId)
    {
        ContrastDataChart contrastDataChart = new ContrastDataChart();
        return contrastDataChart.GetContrastDataConfigEntity(funId);
    }

    /// <summary>
    /// 获取统计图的配置和数据
    /// </summary>
    /// <param name="schemaID">统计图方案ID</param>
    /// <param name="statYear">统计年份</param>
    /// <param name="contrastYear">对比年份</param>
    /// <param name="statSeason">统计季度</param>
    /// <param name="IsStatSeason">是否按季度统计</param>
    public EMChartGridEntity GetChartData(int schemaID, int statYear, int contrastYear, int statSeason, bool IsStatSeason)
    {
        EMDataSetConverter emDataSetConverter = new EMDataSetConverter();
        EMChartGridEntity em = new EMChartGridEntity();
        // All query arguments go into the constructor, so the later reads use this one configured
        // instance.
        ContrastDataChart contrastDataChart = new ContrastDataChart(schemaID, statYear, contrastYear, statSeason, IsStatSeason);
        em.ChartEntity = contrastDataChart.GetChartEntity();
        em.GridEntity = emDataSetConverter.GetEMDataSet(contrastDataChart.ChartGridData);
        em.ConfigDataXML = contrastDataChart.ConfigDataXML;
        return em;
    }
}
