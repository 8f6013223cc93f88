/*
 * Remote service contract, derived from IROService, for shared lookups. These cover employee
 * information by post, by XML search and order conditions, or in full, along with view data sets,
 * department categories and module details by gnid. It also stores XML conditions under a GUID.
 * Every method returns bool, with results and errors in out strings.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.CommonModel { 
  /// <summary>
  /// Interface declaration for ICommonModelRem.
  /// Implemented by <link CommonModelService>CommonModelService</link>
  /// </summary> 
  public interface ICommonModelRem : IROService {

    bool GetEmployeeInfoByPostID( string PostID,
								  out string outXml,
								  out string ErrMsg);

    /// <summary>
    /// Besides the XML result, this puts out a viewName, which is the kind of input NullDataSet
    /// takes.
    /// </summary>
    bool GetEmployeeInfoByXML( string SearchConditionXml,
                                  string OrderConditionXml,
								  out string outXml,
                                  out string viewName,
								  out string ErrMsg);
    bool NullDataSet( string viewName,
								  out string outXml,
								  out string ErrMsg);



    bool GetAllEmployeeInfo( out string outXml,
							 out string ErrMsg);

	#region  公用的模型

	/// <summary>
	///  根据授权给该单位的适用范围视图配置返回最终视图相关数据集
	/// </summary>
	bool GetDSFromBVFC(string ViewName,
						out string outXml,
						out string ErrMsg);

	/// <summary>
	/// 获取部门类别
	/// </summary>
	bool GetDSFromDepartment(out string outXml,
							 out string errorInfo);
    /// <summary>
    /// The GUID put out here is the key GetXmlCondition takes in to return an xmlCondition.
    /// GetDSByXmlCondition works from the condition text directly without a GUID.
    /// </summary>
    bool SaveXmlConditionToDB(string xmlCondition, out string GUID,out string errorInfo);


    bool GetXmlCondition(string GUID, out string xmlCondition,out string errorInfo);

    bool GetDSByXmlCondition(string xmlCondition,out string outXml,out string errorInfo);

	#region 返回母流程相关的信息。

	/// <summary>
	/// 根据模组Id获得相应的信息。
	/// </summary>
	bool GetSysModuleById(int gnid, out string dataXml, out string errMsg);

	#endregion
	#endregion
  }
}
#endregion
