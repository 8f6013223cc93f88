/*
 * WCF contract returning a contrast chart grid comparing two years, optionally by season, and the
 * contrast chart configs for a function.
 */
using System.Collections.Generic;
using System.ServiceModel;

[ServiceContract]
public interface IEMContrastDataChartService
{
    [OperationContract]
    EMChartGridEntity GetChartData(int schemaID, int statYear, int contrastYear, int statSeason, bool IsStatSeason);

    [OperationContract]
    List<ContrastDataChartEntity> GetContrastDataConfigEntity(int funId);
}
