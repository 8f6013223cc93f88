/*
 * Remote service contract, derived from IROService, for approval-button settings. It reads them by
 * GNID and user or by GN type, and inserts, deletes or saves them, using XML for the data.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Server;


namespace WorkFlowApproveBtnConfig
{ 
  /// <summary>
  /// Interface declaration for IWorkFlowApproveBtnConfigService.
  /// Implemented by <link WorkFlowApproveBtnConfigService>WorkFlowApproveBtnConfigService</link>
  /// </summary> 
  public interface IWorkFlowApproveBtnConfigService : IROService {

    bool GetWFAppBtnInfo( int GNID,
						  string userID,

						  out string dataXml,
						  out string errMsg);
    bool InsertWFAppBtnInfo( string dataXml,

							 out string errMsg);
    bool DelWFAppBtnInfo( int GNID,
						  string userID,
						  string errMsg);
    bool GeConfigWFBtnShow( string GNType,
							string userID,

							out string dataXml,
							out string errMsg);
    /// <summary>
    /// Saves settings for one user from an XML string, whereas InsertWFAppBtnInfo takes the XML
    /// alone.
    /// </summary>
    bool SaveWFBtnConfigByFun( string userID,
							   string dataXml,

							   out string errMsg);
  }
}
#endregion
