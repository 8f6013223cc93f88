/*
 * This is a client proxy for a remote reminder service built on the RemObjects SDK. Each method
 * writes its arguments into the inherited __Message, dispatches it over __ClientChannel, reads
 * back a Boolean Result plus out strings, then clears the message. The four calls share that one
 * message object, so each must keep the write, finalize, dispatch, read, clear order. Field names
 * written and read must match what the server expects. CoReminderService returns the proxy typed
 * as IReminderService.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.RemindServer
{
    #region From Binary

    public class ReminderService_Proxy : Proxy, IReminderService, IROService
    {
        public ReminderService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        public ReminderService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public ReminderService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

        public ReminderService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Requests send this fixed service name together with __GetActiveInterfaceName().
        /// Constructors taking aOverrideInterfaceName only pass it on to the base Proxy.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "ReminderService";
        }

        public virtual bool GetSysRemindInfo(string userCode, string storedProcedureName, out string dataXml, out string errMsg)
        {
            // The request is labelled with service, active interface and method name, and the
            // parameter names written below are matched by name on the other side.
            __Message.InitializeRequestMessage(__ClientChannel, "ReminderService", __GetActiveInterfaceName(), "GetSysRemindInfo");
            __Message.WriteAnsiString("userCode", userCode);
            __Message.WriteAnsiString("storedProcedureName", storedProcedureName);
            // All arguments are written before FinalizeMessage and Dispatch, and the reply is then
            // read from the same message object.
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);

            // Reply fields are read by name after Dispatch. Result is the success flag that the
            // method returns, and dataXml and errMsg come back through the out parameters.
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");

            // Clearing resets the shared message so the next call on this proxy starts from an
            // empty request.
            __Message.Clear();

            return __result;
        }

        public virtual bool GetCooperateRemindInfo(string userCode, out string dataXml, out string errMsg)
        {
            // This is the same round trip as GetSysRemindInfo, but only the user code is sent.
            __Message.InitializeRequestMessage(__ClientChannel, "ReminderService", __GetActiveInterfaceName(), "GetCooperateRemindInfo");
            __Message.WriteAnsiString("userCode", userCode);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);

            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();

            return __result;
        }

        public virtual bool DeleteRemindInfo(string keyFieldValue, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ReminderService", __GetActiveInterfaceName(), "DeleteRemindInfo");
            __Message.WriteAnsiString("keyFieldValue", keyFieldValue);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);

            // Only Result and errMsg come back for a delete, with no data payload.
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();

            return __result;
        }

        public virtual bool EditPersonalityAheadDate(string userID, string aheadDate, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ReminderService", __GetActiveInterfaceName(), "EditPersonalityAheadDate");
            __Message.WriteAnsiString("userID", userID);
            // aheadDate travels as a plain string, so its format is whatever the caller passes in.
            __Message.WriteAnsiString("aheadDate", aheadDate);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);

            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();

            return __result;
        }
    }

    public class CoReminderService
    {
        /// <summary>
        /// Both factories hide the proxy class behind the interface, so callers depend only on
        /// IReminderService.
        /// </summary>
        public static IReminderService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new ReminderService_Proxy(aMessage, aClientChannel);
        }

        public static IReminderService Create(IRemoteService aRemoteService)
        {
            return new ReminderService_Proxy(aRemoteService);
        }
    }

    #endregion From Binary
}
