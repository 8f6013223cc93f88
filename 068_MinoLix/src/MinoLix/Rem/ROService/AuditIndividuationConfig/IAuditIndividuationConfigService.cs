/*
 * Remote service contract, derived from IROService, for per-user auditor settings. It reads them
 * as XML, adds one for a GNID with the auditor's id and name, and deletes one.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.ROService.AuditIndividuationConfig { 
  /// <summary>
  /// Interface declaration for IAuditIndividuationConfigService.
  /// Implemented by <link AuditIndividuationConfigService>AuditIndividuationConfigService</link>
  /// </summary> 
  public interface IAuditIndividuationConfigService : IROService {

    bool GetAuditorCongfigDs( string userid,

							  out string dataXml,
							  out string errMsg);
    bool AddAuditorCongfig( string userID,
							int GNID,
							string auditUserID,
							string auditUserName,

							out string errMsg);
    /// <summary>
    /// GNID is a string here, though AddAuditorCongfig takes it as an int.
    /// </summary>
    bool DeleteAuditConfig( string userID,
							string GNID,

							out string errMsg);
  }
}
#endregion
