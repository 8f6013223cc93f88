#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace Your.Namespaces.Goes.Here { 
  /// <summary>
  /// Interface declaration for ICalculateField.
  /// Implemented by <link CalculateField>CalculateField</link>
  /// </summary> 
  public interface ICalculateField : IROService {

	/// <summary>
	/// 行政运算方法
	/// </summary>
	/// <param name="KeyFieldName">关键字段名</param>
	/// <param name="KeyFieldVal">关键字段值</param>
	/// <param name="ErrMsg">运算出异常信息</param>
	/// <returns>bool</returns>
	bool Calculate(string GUID, int GNID, string KeyFieldName, string KeyFieldVal, out string ErrMsg);

  }
}
#endregion
