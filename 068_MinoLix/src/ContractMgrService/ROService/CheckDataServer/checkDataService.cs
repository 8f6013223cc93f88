/*
 * Client-side stub for a remote data-check service called through the RemObjects SDK.
 * ICheckDataService declares three checks, each returning a bool with an error message as an out
 * value. CheckDataService_Proxy implements them by writing named arguments into the proxy's
 * message, dispatching it over the client channel, and reading "Result" and "errMsg" back from
 * that same message. The proxy reuses one message object for every call and clears it at the end
 * of each call, so one proxy instance carries one call at a time. CoCheckDataService is the
 * factory that hands out the proxy typed as the interface.
 */
using RemObjects.SDK;


namespace ContractMgrService.ROService.CheckDataServer
{
    /// <summary>
    ///	数据检查服务接口类
    /// 1.检查数据是否被修改。
    /// 2.权限检查
    /// </summary>
    public interface ICheckDataService
    {
        /// <summary>
        /// 检查数据是否被修改
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="userCode">用户Code</param>
        /// <param name="language">语言</param>
        /// <param name="keyFieldValue">主键字段值</param>
        /// <param name="mode">模式</param>
        /// <param name="wfMode">工作模式</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>检查数据是否被修改。true说明未被修改。</returns>
        bool IsCheckDataModification(int funId, string userCode, string language, string keyFieldValue,
            string mode, string wfMode,out string errMsg);
        /// <summary>
        /// Same reply shape as the check above: the bool comes from the server's "Result" field and
        /// errMsg from its "errMsg" field, but only four arguments are sent and there are no mode
        /// values.
        /// </summary>
        bool CanModifyData(int funId, string userId, string language, string keyFieldVal, out string errMsg);
        bool IsApproveModifyData(int funId, string keyVal, string userId, out string errMsg);
    }

    public class CheckDataService_Proxy : Proxy, ICheckDataService, IROService
    {
        public CheckDataService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public CheckDataService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public CheckDataService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public CheckDataService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Fixed interface name for this proxy. The constructors that take aOverrideInterfaceName
        /// pass it to the base Proxy, and each call sends __GetActiveInterfaceName() as the
        /// interface while the service name stays "CheckDataService".
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "CheckDataService";
        }

        public virtual bool IsCheckDataModification(int funId, string userCode, string language, string keyFieldValue,
            string mode, string wfMode, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "CheckDataService", this.__GetActiveInterfaceName(), "IsCheckDataModification");
            // Argument names and their order must match what the server reads for this method;
            // every string goes out through WriteAnsiString.
            message.WriteInt32("funId", funId);
            message.WriteAnsiString("userCode", userCode);
            message.WriteAnsiString("language", language);
            message.WriteAnsiString("keyFieldValue", keyFieldValue);
            message.WriteAnsiString("mode", mode);
            message.WriteAnsiString("wfMode", wfMode);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            // Dispatch sends the request and leaves the reply in the same message object, so the
            // result fields are read from it only after Dispatch returns.
            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            // Clearing the shared message readies it for the proxy's next call.
            message.Clear();
            return result;
        }

        public virtual bool CanModifyData(int funId, string userId, string language, string keyFieldVal, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "CheckDataService", this.__GetActiveInterfaceName(), "CanModifyData");
            message.WriteInt32("funId", funId);
            message.WriteAnsiString("userId", userId);
            message.WriteAnsiString("language", language);
            message.WriteAnsiString("keyFieldVal", keyFieldVal);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        public virtual bool IsApproveModifyData(int funId, string keyVal, string userId, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "CheckDataService", this.__GetActiveInterfaceName(), "IsApproveModifyData");
            message.WriteInt32("funId", funId);
            message.WriteAnsiString("keyVal", keyVal);
            message.WriteAnsiString("userId", userId);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }
    }

    public class CoCheckDataService
    {
        /// <summary>
        /// Both factory overloads build a new proxy on each call and return it typed as
        /// ICheckDataService, so callers depend only on the interface.
        /// </summary>
        public static ICheckDataService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new CheckDataService_Proxy(aMessage, aClientChannel);
        }

        public static ICheckDataService Create(IRemoteService aRemoteService)
        {
            return new CheckDataService_Proxy(aRemoteService);
        }
    }
}
