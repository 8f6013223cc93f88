/*
 * Remote service contract, derived from IROService, that reads chart scheme data by int SchemeID.
 * It also reads chart source data for a scheme and order id, selected either by year or by GUID.
 * Results come back as XML, together with out strings naming the data and axis types.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace Your.Namespaces.Goes.Here { 
  /// <summary>
  /// Interface declaration for IGetDataService.
  /// Implemented by <link GetDataService>GetDataService</link>
  /// </summary> 
  public interface IGetDataService : IROService {

    bool GetFlashChartSchemeDS( int SchemeID,

								out string dataXml,
								out string errMsg);
    bool GetChartSchemeDSForGraph( int SchemeID,

								   out string dataXml,
								   out string errMsg);
    bool GetModelTypChartData( int SchemeID,
							   int OrdrID,
							   int SearchYear,
							   string UserId,

							   out string dataXml,
							   out string DisposeDataType,
							   out string OutX_AxisFieldType,
							   out string errMsg);
    /// <summary>
    /// Differs from GetModelTypChartData only in taking a guid instead of a SearchYear; both put
    /// out DisposeDataType and OutX_AxisFieldType.
    /// </summary>
    bool GetChartSourceDSByGuid( int SchemeID,
								 int OrdrID,
								 string guid,
								 string UserId,

								 out string dataXml,
								 out string DisposeDataType,
								 out string OutX_AxisFieldType,
								 out string errMsg);


  }
}
#endregion
