/*
 * Client-side RemObjects SDK proxy for the remote BusinessRemind service, which saves the people
 * to be reminded about a business record together with a message. CoBusinessRemind hands out
 * proxies typed as IBusinessRemind, built either from a message and client channel or from an
 * existing remote service. A call writes its arguments into the proxy's message, dispatches it
 * over the channel and reads the reply back from the same message.
 */
using RemObjects.SDK;

namespace MinoLix.Remind.BusinessRemind
{
    /// <summary>
    /// 业务提醒服务客户端代理
    /// </summary>
    public class BusinessRemind_Proxy : RemObjects.SDK.Proxy, IBusinessRemind, RemObjects.SDK.IROService
    {
        #region 构造函数

        public BusinessRemind_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The override name is handed to the base proxy, which uses it in place of the
        /// BusinessRemind name returned below.
        /// </summary>
        public BusinessRemind_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public BusinessRemind_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public BusinessRemind_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        #endregion

        protected override string __GetInterfaceName()
        {
            return "BusinessRemind";
        }

        #region 保存提醒人员信息

        /// <summary>
        /// 保存提醒人员信息
        /// </summary>
        /// <param name="funId">模块</param>
        /// <param name="sourceCode">来源编号</param>
        /// <param name="userId">操作人编码</param>
        /// <param name="ReminEmpCodeList">需要提醒的人员</param>
        /// <param name="ReminSay">提醒留言内容</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>true成功，false失败</returns>
        public virtual bool SaveBusinessRemindInfo(int funId, string sourceCode, string userId, string ReminEmpCodeList, string ReminSay, out string errMsg)
        {
            // Each value is written under the name the server reads it by, and strings are written
            // as ANSI strings.
            __Message.InitializeRequestMessage(__ClientChannel, "BusinessRemind", __GetActiveInterfaceName(), "SaveBusinessRemindInfo");
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("sourceCode", sourceCode);
            __Message.WriteAnsiString("userId", userId);
            __Message.WriteAnsiString("ReminEmpCodeList", ReminEmpCodeList);
            __Message.WriteAnsiString("ReminSay", ReminSay);
            __Message.FinalizeMessage();
            // Dispatch sends the request and leaves the reply in the same message, so Result and
            // errMsg are read only after it.
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing the message readies it for the proxy's next call.
            __Message.Clear();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// 业务提醒服务代理创建类
    /// </summary>
    public class CoBusinessRemind
    {
        public CoBusinessRemind()
        {
        }

        /// <summary>
        /// Callers receive the interface rather than the concrete proxy type.
        /// </summary>
        public static IBusinessRemind Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new BusinessRemind_Proxy(aMessage, aClientChannel);
        }

        public static IBusinessRemind Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new BusinessRemind_Proxy(aRemoteService);
        }
    }
}
