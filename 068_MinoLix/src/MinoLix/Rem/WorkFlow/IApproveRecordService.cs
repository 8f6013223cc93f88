#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.WorkFlow { 
  /// <summary>
  /// Interface declaration for IApproveRecordService.
  /// Implemented by <link ApproveRecordService>ApproveRecordService</link>
  /// </summary> 
  public interface IApproveRecordService : IROService {

	/// <summary>
	/// 获取审批相关的信息。
	/// </summary>
	bool GetAssistanceData(int GNID, string SourceID, string userID, out string dataXml, out string errMsg);
  }
}
#endregion
