/*
 * Remote service contract, derived from IROService, for charts. It stores, reads and deletes chart
 * schemes, stores chart data XML under a GUID and reads it back, and builds chart images returned
 * as Binary.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace Your.Namespaces.Goes.Here { 
  /// <summary>
  /// Interface declaration for IDataStatService.
  /// Implemented by <link DataStatService>DataStatService</link>
  /// </summary> 
  public interface IDataStatService : IROService {

    bool SaveChartScheme( string DataXml,

						  out string ErrMsg);
    bool UpDataChartScheme( string DataXml,
							string ErrMsg);
    bool DelChartScheme( string ID,

						 out string ErrMsg);
    bool GetChartScheme( string ID,

						 out string dataXml,
						 out string ErrMsg);
    /// <summary>
    /// The GUID put out here is the key GetChartDataXml and GetChartDataDSFromGUID take in.
    /// </summary>
    bool SaveChartDataXml( string DataXml,

						   out string GUID,
						   out string ErrMsg);
    bool GetChartDataXml( string GUID,

						  out string dataXml,
						  out string ErrMsg);
    bool GetChartDataDSFromGUID( string GUID,
								 string SearchFieldItem,

								 out string dataXml,
								 out string ErrMsg);
    /// <summary>
    /// Takes a scheme id, whereas ChartCreator takes axis data, axis names and a title directly.
    /// Both lead with page height then width and end with the compare fields, StatWay and the
    /// Binary output.
    /// </summary>
    bool CreatChart( int PageHeight,
					 int PageWidth,
					 string GUIDList,
					 string ChartSchemaID,
					 string CompareFieldXml,
					 string CompareFieldData,
					 int StatWay,
					 string ChartType,

					 out Binary FileBinary,
					 out string ErrMsg);
    bool ChartCreator( int PageHeight,
					   int PageWidth,
					   string GUIDList,
					   string DataSetXAxisXml,
					   string DataSetYAxisXml,
					   string compareDataXml,
					   string XAxisName,
					   string YAxisName,
					   string CharTitle,
					   string ChartType,
					   string CompareFieldXml,
					   string CompareFieldData,
					   int StatWay,

					   out Binary FileBinary,
					   out string ErrMsg);
  }
}
#endregion
