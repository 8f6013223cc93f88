/*
 * Remote service contract, derived from IROService, that reads hand-over records. Records can be
 * looked up by module GNID, by record ID, or for a GNID filtered by one date, a date period or a
 * user id. Each method returns bool, puts its result in out outStr and puts any error in out
 * ErrMsg.
 */
#region Service Interface... Do NOT modify the block below!

using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.BizHandOver { 
  /// <summary>
  /// Interface declaration for IBizHandOverRemService.
  /// Implemented by <link BizHandOverRemService>BizHandOverRemService</link>
  /// </summary> 
  public interface IBizHandOverRemService : IROService {

    bool GetBizHandOverInfoByGNID( int GNID,

								   out string outStr,
								   out string ErrMsg);
    bool GetDetailBizHandOverInfoByID( int ID,

									   out string outStr,
									   out string ErrMsg);
    bool GetBizHandOverInfoByDate( int GNID,
								   DateTime date,

								   out string outStr,
								   out string ErrMsg);
    /// <summary>
    /// BeginDate and EndDate are separate DateTime values.
    /// </summary>
    bool GetBizHandOverInfoByPeriod( int GNID,
									 DateTime BeginDate,
									 DateTime EndDate,

									 out string outStr,
									 out string ErrMsg);
    bool GetBizHandOverInfoByBracer( int GNID,
									 string UserID,

									 out string outStr,
									 out string ErrMsg);
  }
}
#endregion
