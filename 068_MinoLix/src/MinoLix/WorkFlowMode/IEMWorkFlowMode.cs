#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.WorkFlowMode { 
  /// <summary>
  /// Interface declaration for IEMWorkFlowMode.
  /// Implemented by <link EMWorkFlowMode>EMWorkFlowMode</link>
  /// </summary> 
  public interface IEMWorkFlowMode : IROService {


	/// <summary>
	/// 获取当前工作流的模型。
	/// </summary>
	bool GetWorkFlowMode(out string WorkFlowMode,
							out string errMsg);

  }
}
#endregion
