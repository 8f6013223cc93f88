/*
 * Client-side proxy for ReminderService over the RemObjects SDK. Each method writes its inputs
 * into the shared __Message under their parameter names, dispatches it on the client channel, and
 * reads the reply back from the same message object. CoReminderService is a factory that hands
 * back the proxy typed as IReminderService, so callers work against the interface. The four
 * constructors only forward their arguments to the Proxy base: a message and channel or a remote
 * service, plus an optional interface name.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.RemindServer {
    public class ReminderService_Proxy : RemObjects.SDK.Proxy, IReminderService, IROService {

        public ReminderService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) {
        }

        public ReminderService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }

        public ReminderService_Proxy(IRemoteService aRemoteService) : base(aRemoteService) {
        }

        public ReminderService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {
        }

        /// <summary>
        /// Fixed service name; request messages also carry the value of __GetActiveInterfaceName()
        /// from the base Proxy as the interface name.
        /// </summary>
        protected override string __GetInterfaceName() {
            return "ReminderService";
        }

        public virtual bool GetSysRemindInfo(string userCode, string storedProcedureName, out string dataXml, out string errMsg) {
            // Parameters must be written between InitializeRequestMessage and FinalizeMessage.
            // After Dispatch, the reply fields Result, dataXml and errMsg are read by name from
            // the same __Message.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReminderService", this.__GetActiveInterfaceName(), "GetSysRemindInfo");
            this.__Message.WriteAnsiString("userCode", userCode);
            this.__Message.WriteAnsiString("storedProcedureName", storedProcedureName);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            // Clearing after the reply is read leaves the reused __Message empty for the next call
            // on this proxy.
            this.__Message.Clear();
            return result;
        }

        public virtual bool GetCooperateRemindInfo(string userCode, out string dataXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReminderService", this.__GetActiveInterfaceName(), "GetCooperateRemindInfo");
            this.__Message.WriteAnsiString("userCode", userCode);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }

        public virtual bool DeleteRemindInfo(string keyFieldValue, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReminderService", this.__GetActiveInterfaceName(), "DeleteRemindInfo");
            this.__Message.WriteAnsiString("keyFieldValue", keyFieldValue);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            // Delete and edit calls get back only Result and errMsg, so no data string is read.
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }

        public virtual bool EditPersonalityAheadDate(string userID, string aheadDate, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReminderService", this.__GetActiveInterfaceName(), "EditPersonalityAheadDate");
            this.__Message.WriteAnsiString("userID", userID);
            this.__Message.WriteAnsiString("aheadDate", aheadDate);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
    }

    public class CoReminderService {

        /// <summary>
        /// Both Create overloads return a new proxy on each call.
        /// </summary>
        public static IReminderService Create(IMessage aMessage, IClientChannel aClientChannel) {
            return new ReminderService_Proxy(aMessage, aClientChannel);
        }

        public static IReminderService Create(IRemoteService aRemoteService) {
            return new ReminderService_Proxy(aRemoteService);
        }

        public CoReminderService() {
        }
    }
}
