/*
 * WCF contract for yearly segmented charts: one operation lists the schemas for a function, and
 * the other builds a chart for a schema ID and a start and end year.
 */
using System.Collections.Generic;
using System.ServiceModel;

/// <summary>
/// 年度分段图表WCF服务接口
/// </summary>
[ServiceContract]
public interface IEMYearSegmentChartService
{
    [OperationContract]
    List<EMYearSegmentChartEntity> GetShemaDataList(int funid);

    [OperationContract]
    EMChartEntity GetYearSegmentChart(int schemaID, int startYear, int endYear, string StasticType, int GNID);
}
