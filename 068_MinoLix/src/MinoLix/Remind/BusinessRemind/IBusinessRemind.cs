#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace MinoLix.Remind.BusinessRemind {
  /// <summary>
  /// Interface declaration for IBusinessRemind.
  /// Implemented by <link BusinessRemind>BusinessRemind</link>
  /// </summary> 
    public interface IBusinessRemind : IROService
    {
        /// <summary>
        /// 增加业务含义催办记录数据
        /// </summary>
        /// <param name="funId">模组号</param>
        /// <param name="sourceCode">单据编码</param>
        /// <param name="userId">当前操作人</param>
        /// <param name="ReminEmpCodeList">被催办人列表（多个人用,分割）</param>
        /// <param name="ReminSay">催办促词</param>
        bool SaveBusinessRemindInfo(int funId, string sourceCode, string userId, string ReminEmpCodeList, string ReminSay, out string errMsg);
    }
}
#endregion
