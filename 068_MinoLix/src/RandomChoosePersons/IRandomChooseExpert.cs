/*
 * Remote service contract, derived from IROService, with two calls that return expert data as XML,
 * either by group or as a list. Each call has an out error string.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace RandomChoosePersons { 
  /// <summary>
  /// Interface declaration for IRandomChooseExpert.
  /// Implemented by <link RandomChooseExpert>RandomChooseExpert</link>
  /// </summary> 
  public interface IRandomChooseExpert : IROService {

    bool GetExpertByGroup( out string dataXml,
						   out string errMsg);
    bool GetExpertList( out string dataXml,
						out string errMsg);
  }
}
#endregion
