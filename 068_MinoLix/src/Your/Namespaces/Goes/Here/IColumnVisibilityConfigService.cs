/*
 * Remote service contract, derived from IROService, for column visibility per function code and
 * user. It reads, saves and updates the visible fields of the main view and of numbered detail
 * pages, reads search field settings, and reads a table or view schema. Every method returns bool
 * with an out ErrMsg.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace Your.Namespaces.Goes.Here { 
  /// <summary>
  /// Interface declaration for IColumnVisibilityConfigService.
  /// Implemented by <link ColumnVisibilityConfigService>ColumnVisibilityConfigService</link>
  /// </summary> 
  public interface IColumnVisibilityConfigService : IROService {

    bool GetCurrentMainVisibleField( int FunCode,
									 string UserId,

									 out string CurrentMainVisibleField,
									 out string ErrMsg);
    bool GetEMLoadSearchFieldConfigByUser( int FunCode,
										   string UserId,

										   out string DataXml,
										   out string ErrMsg);
    bool GetEMLoadSearchFieldConfigByFuncCode( int FunCode,

											   out string DataXml,
											   out string ErrMsg);
    /// <summary>
    /// Detail-page methods add an int page number, so each detail field list is addressed by
    /// function code, user and page.
    /// </summary>
    bool GetEMDetailOutFieldListByUserAndPage( int FunCode,
											   string UserId,
											   int iPage,

											   out string DataXml,
											   out string ErrMsg);
    bool GetTableSchema( string TableOrViewName,

						 out string DataXml,
						 out string ErrMsg);
    /// <summary>
    /// Save and Update order their parameters differently. Save takes funcode, fields, then user
    /// id, while Update takes FunCode, UserId, then fields, so positional calls must not be copied
    /// from one to the other.
    /// </summary>
    bool SaveMainVisibleField( int funcode,
							   string visiblefield,
							   string userid,

							   out string ErrMsg);
    bool UpdateMainVisibleField( int FunCode,
								 string UserId,
								 string visiblefields,

								 out string ErrMsg);
    bool UpdateDetailVisibleField( int FunCode,
								   string UserId,
								   string visiblefields,
								   int ipage,

								   out string ErrMsg);
    bool GetEMDetailOutFieldList( int FunCode,
								  string UserId,
								  int iPage,

								  out string CurrentVisibleField,
								  out string ErrMsg);
    bool SaveDetailVisibleField( int funcode,
								 string visiblefield,
								 string userid,
								 int ipage,

								 out string ErrMsg);
  }
}
#endregion
