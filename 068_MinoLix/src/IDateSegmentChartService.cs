/*
 * WCF contract returning chart data for a date-segment schema over a date range, and listing
 * segment chart schemas for a gnid.
 */
using System.Collections.Generic;
using System.ServiceModel;

[ServiceContract]
public interface IDateSegmentChartService
{
    [OperationContract]
    EMChartEntityAndDataSet GetChartData(int schemaID, string guid, string viewType, bool isContrast, string beginDate, string endDate);

    [OperationContract]
    Dictionary<int, string> GetSegChartSchemas(int gnid);
}
