/*
 * Client-side proxy for the remote ImportModMapDataService over the RemObjects SDK, plus a small
 * factory that returns it as the service interface. Every call follows the same steps: it
 * initializes the shared __Message for the named operation, writes the named arguments, finalizes,
 * dispatches over the client channel, reads Result and any out values from the reply, then clears
 * the message. Because each call fills and clears the one message object, calls on an instance run
 * one after another. Parameter names and read order must match what the server writes.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.ImportModMapDataService
{
    /// <summary>
    /// Implements IImportModMapDataService, so callers can work through the interface that
    /// CoImportModMapDataService returns.
    /// </summary>
    public class ImportModMapDataService_Proxy : Proxy, IImportModMapDataService, IROService
    {
        public ImportModMapDataService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The override name is handed to the base class in place of the default interface name.
        /// </summary>
        public ImportModMapDataService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public ImportModMapDataService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public ImportModMapDataService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Default interface name for this proxy; requests use __GetActiveInterfaceName rather than
        /// calling this directly.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "ImportModMapDataService";
        }

        public virtual bool GetConfig(int sourceGNID, int sponsorGNID, out string dataXml, out string errMsg)
        {
            // The request targets the library name "ImportModMapData", the active interface name
            // and the operation "GetConfig".
            __Message.InitializeRequestMessage(__ClientChannel, "ImportModMapData", __GetActiveInterfaceName(), "GetConfig");
            __Message.WriteInt32("sourceGNID", sourceGNID);
            __Message.WriteInt32("sponsorGNID", sponsorGNID);
            __Message.FinalizeMessage();
            // Dispatch sends the request and the reply comes back in the same __Message, so the
            // reads below take their values from the reply.
            __ClientChannel.Dispatch(__Message);
            // Result is read before the out strings, in the order the reply carries them.
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing before returning leaves the message empty for the next call.
            __Message.Clear();
            return result;
        }

        public virtual bool GetCiteSourceData(int sourceGNID, string keyValueList, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ImportModMapData", __GetActiveInterfaceName(), "GetCiteSourceData");
            __Message.WriteInt32("sourceGNID", sourceGNID);
            // keyValueList goes over unchanged as an ANSI string; how it is parsed is up to the
            // server.
            __Message.WriteAnsiString("keyValueList", keyValueList);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Unlike the other operations, this one returns its string directly with no success flag
        /// or error message.
        /// </summary>
        public virtual string GetConfigedModules(int sponsorGNID)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ImportModMapData", __GetActiveInterfaceName(), "GetConfigedModules");
            __Message.WriteInt32("sponsorGNID", sponsorGNID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            string result = __Message.ReadAnsiString("Result");
            __Message.Clear();
            return result;
        }

        public virtual bool GetPMonthPayPlanData(int sponsorGNID, string year, string month, string userID, string planStartDate, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ImportModMapData", __GetActiveInterfaceName(), "GetPMonthPayPlanData");
            __Message.WriteInt32("sponsorGNID", sponsorGNID);
            // year, month and planStartDate travel as ANSI strings, so their format is not checked
            // here.
            __Message.WriteAnsiString("year", year);
            __Message.WriteAnsiString("month", month);
            __Message.WriteAnsiString("userID", userID);
            __Message.WriteAnsiString("planStartDate", planStartDate);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        public virtual bool GetMonthPayPlanData(int sponsorGNID, string year, string month, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ImportModMapData", __GetActiveInterfaceName(), "GetMonthPayPlanData");
            __Message.WriteInt32("sponsorGNID", sponsorGNID);
            __Message.WriteAnsiString("year", year);
            __Message.WriteAnsiString("month", month);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends only sponsorGNID and returns the same success flag, XML and error text as the
        /// other data calls.
        /// </summary>
        public virtual bool GetJingYingInfoDetailData(int sponsorGNID, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ImportModMapData", __GetActiveInterfaceName(), "GetJingYingInfoDetailData");
            __Message.WriteInt32("sponsorGNID", sponsorGNID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
    }

    /// <summary>
    /// Factory that hides the concrete proxy behind the service interface.
    /// </summary>
    public class CoImportModMapDataService
    {
        public static IImportModMapDataService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new ImportModMapDataService_Proxy(aMessage, aClientChannel);
        }

        public static IImportModMapDataService Create(IRemoteService aRemoteService)
        {
            return new ImportModMapDataService_Proxy(aRemoteService);
        }
    }
}
