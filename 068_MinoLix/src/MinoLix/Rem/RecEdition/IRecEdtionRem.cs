/*
 * Remote service contract, derived from IROService, that fetches edition information for a GNID
 * and source id, or the details of one edition by ID. Both methods return bool with out outStr and
 * ErrMsg.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.RecEdition { 
  /// <summary>
  /// Interface declaration for IRecEdtionRem.
  /// Implemented by <link RecEditionService>RecEditionService</link>
  /// </summary> 
  public interface IRecEdtionRem : IROService {

    bool GetEditionInfo( int GNID,
						 string SourceID,

						 out string outStr,
						 out string ErrMsg);

    bool GetDetailEditionInfoByID( int GNID,
								   string ID,

								   out string outStr,
								   out string ErrMsg);
  }
}
#endregion
