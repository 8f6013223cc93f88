/*
 * WCF contract returning pie-chart points for a year and season, and a two-year bar comparison
 * grid.
 */
using System.Collections.Generic;
using System.ServiceModel;

[ServiceContract]
public interface IChartsForFENNEDEXService
{
    [OperationContract]
    List<EMChartPoint> GetPieChartData(int statYear, int statSeasons);

    [OperationContract]
    FENNEDEXChartGrid GetBarContrastData(int statYear, int contYear);
}
