/*
 * WCF contract for transform reports: DSTransform returns a BrasaVelDTO and takes its date range
 * as strings.
 */
using System.ServiceModel;
using MinoLix;

/// <summary>
/// 套打报表WCF服务接口
/// </summary>
[ServiceContract]
public interface ITransformReportService
{
    [OperationContract]
    BrasaVelDTO DSTransform(int funId, int schemaId, string searchGUID, string dtbegin, string dtend, int decimalMultiple);
}
