#region Service Interface... Do NOT modify the block below!

using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace WorkSupplyNameSpace { 
  /// <summary>
  /// Interface declaration for IWorkSupplyService.
  /// Implemented by <link WorkSupplyService>WorkSupplyService</link>
  /// </summary> 
  public interface IWorkSupplyService : IROService {

    bool AddProject(string projectName,
							string projectContent,
							string explain,
							string person,
							string auditFlag,

							out string errMsg);
    /// <summary>
    /// Takes four DateTime values, including registration and update times supplied by the caller,
    /// and two bool flags. AddProject, by contrast, takes its audit flag as a string.
    /// </summary>
    bool AddWork(string workID,
						string personName,
						DateTime startTime,
						DateTime endTime,
						DateTime registerTime,
						DateTime updateTime,
						string publicPersonID,
						bool startFlag,
						bool auditFlag,
						string remark,

						out string errMsg);
    bool AddWorkDetail(string workID,
							string functionID,
							string functionName,
							string supplyPersonID,
							string supplyPersonName,
							string supplyRecord,
							string effectiveFlag,

							out string errMsg);
    /// <summary>
    /// Takes the function id as an int, while AddWorkDetail and SelectExitsFun carry it as a
    /// string.
    /// </summary>
    bool DeleteWorkDetail(string workID,
							int funID,

							out string errMsg);
    bool GetFunction(out string errMsg,
							out string dataXml);
    bool GetProject(string person,

							out string errMsg,
							out string dataXml);
    bool GetProjectID(int id,

							out string errMsg,
							out string dataXml);
    bool GetWork(string WorkID,

							out string errMsg,
							out string dataXml);
    bool GetWorkDetail(string WorkID,

							out string errMsg,
							out string dataXml);
    bool GetWorkDetailView(string WorkID,

							out string errMsg,
							out string dataXml);
    bool GetWorkDetailViewPerson(string person,

							out string errMsg,
							out string dataXml);
    bool GetWorkPerson(string userID,
							int viewType,

							out string errMsg,
							out string dataXml);
    bool GetWorkSupplyID(string supplyID,

							out string errMsg,
							out string dataXml);
    bool GetWorkTime(string userId,
							DateTime startTime,
							DateTime endTime,

							out string errMsg,
							out string dataXml);
    bool GetZrPerson(out string errMsg,
							out string dataXml);
    /// <summary>
    /// Takes a gnid, a proxy user id and a beginTime-to-endTime window, and returns the matching
    /// set in dataXml.
    /// </summary>
    bool GetOverlapWorkSupply(int gnid,
							string proxyUserID,
							DateTime beginTime,
							DateTime endTime,

							out string errMsg,
							out string dataXml);
    bool SelectExitsFun(string workID,
							string functionID,
							string supplyID,

							out string errMsg,
							out string dataXml);
    bool StartWorkSupply(string userID,
							string workID,

							out string errMsg);
    /// <summary>
    /// Updates the work's own fields and its details in one call; the details arrive as XML in
    /// workDetailXml.
    /// </summary>
    bool UpdateWorkDetail(string workID,
							DateTime startTime,
							DateTime endTime,
							string publicPersonID,
							bool startFlag,
							bool auditFlag,
							string remark,
							string workDetailXml,

							out string errMsg);
    bool UpdateWorkOverFlag(string workID,

							out string errMsg);
    bool UpdateWorkPerson(string workID,
							string person,

							out string errMsg);
    bool UpdateWorkSupplyFlag(string workID,
							string userID,

							out string errMsg);
    bool UpdateWorkWeiTuo(string workId,
							int funID,
							string supplyPersonID,
							string supplyPerson,
							string messageMemo,

							out string errMsg);
  }
}
#endregion
