/*
 * Remote service contract, derived from IROService, for group summary methods. It adds, updates,
 * deletes and lists them by user and view, reads a summary schema and updates chart axes. It also
 * fetches a common query by GUID and group type. Every method returns bool with an out errMsg, and
 * results come back as strings.
 */
#region Service Interface... Do NOT modify the block below!

using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace MinoLix.GroupSummary { 
  /// <summary>
  /// Interface declaration for IGroupSummaryService.
  /// Implemented by <link GroupSummaryService>GroupSummaryService</link>
  /// </summary> 
  public interface IGroupSummaryService : IROService {

    /// <summary>
    /// The caller supplies Index, and the update and delete methods take an index as their first
    /// argument. isOpen is a bool while iscommonUse is a string.
    /// </summary>
    bool AddGroupSummaryMethod( string Index,
								string userId,
								string methodName,
								string description,
								string GroupXml,
								bool isOpen,
								string viewName,
								string iscommonUse,

								out string errMsg);
    bool DeleteGroupSummaryMethod( string index,

								   out string errMsg);
    /// <summary>
    /// Puts out two values, the query SQL text and its parameters as XML.
    /// GetCommonQueryDataSetByGUID takes the same two inputs and returns a single XML string.
    /// </summary>
    bool GetCommonQueryByGUID( string GUID,
							   string groupTypeXml,

							   out string commonQuerySql,
							   out string parasXml,
							   out string errMsg);
    bool GetCommonQueryDataSetByGUID( string GUID,
									  string groupTypeXml,

									  out string commonQueryXml,
									  out string errMsg);
    bool GetGroupMethodForCode( string Code,

								out string dataXml,
								out string errMsg);
    bool GetGroupMethodForUserId( string userId,
								  string viewName,

								  out string dataXml,
								  out string errMsg);
    bool GetSummarySchema( string durrentUserId,
						   string viewName,

						   out string dataXml,
						   out string errMsg);
    bool UpdateGroupSummaryMethod( string Index,
								   string methodName,
								   string description,
								   bool isOpen,
								   string iscommonUse,

								   out string errMsg);
    bool UpdateGroupSummaryChart( string Index,
								  string XAxis,
								  string YAxis,
								  string ChartType,

								  out string errMsg);
  }
}
#endregion
