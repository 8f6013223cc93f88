/*
 * Implements IEMYearSegmentChartService. Schema lookups go to an EMYearSegmentChartBll instance,
 * and charts are built with YearSegmentChart. The Allowed setting lets the service run with
 * ASP.NET compatibility mode either on or off.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel.Activation;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;

[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class EMYearSegmentChartService : IEMYearSegmentChartService
{
    private EMYearSegmentChartBll chartser;
        
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EMYearSegmentChartService()
    {
        chartser = new EMYearSegmentChartBll();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<EMYearSegmentChartEntity> GetShemaDataList(int funid)
    {
        return chartser.GetYearSegmentChartConfigData(funid);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EMChartEntity GetYearSegmentChart(int schemaID, int startYear, int endYear, string StasticType, int GNID)
    {
        // StasticType "1" selects quarterly grouping; any other value, including null, keeps the
        // monthly default.
        DateStasticType type = DateStasticType.Month;
        if (StasticType == "1")
        {
            type = DateStasticType.Quarter;
        }
        YearSegmentChart chart = new YearSegmentChart(schemaID, startYear, endYear, type,GNID);
        return chart.GetChartEntity();
    }

}
