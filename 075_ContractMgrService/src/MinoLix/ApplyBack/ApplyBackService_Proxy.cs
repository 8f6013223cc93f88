/*
 * Client-side proxy for the remote ApplyBackService, built on RemObjects SDK. Each method follows
 * one sequence on the base class's message. It initializes a request naming the service, the
 * active interface and the method, writes the inputs by name, finalizes and dispatches over the
 * client channel. It then reads Result and each out value by name and clears the message before
 * returning. The remote Result and errMsg pass straight to the caller with no checks added, and
 * CoApplyBackService returns the proxy typed as IApplyBackService.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK;
using MinoLix.ApplyBack; 

namespace MinoLix.ApplyBack
{
    public class ApplyBackService_Proxy : RemObjects.SDK.Proxy, IApplyBackService
    {

        public ApplyBackService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }
        /// <summary>
        /// aOverrideInterfaceName is handed to the base class; each call sends
        /// __GetActiveInterfaceName() as the interface name, while the service name stays fixed.
        /// </summary>
        public ApplyBackService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }

        public ApplyBackService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) { }
        public ApplyBackService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { }
        protected override string __GetInterfaceName()
        {
            return "ApplyBackService";
        }
        public virtual bool InsertApplyBack(string xml,out string errMsg)
        {
            base.__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "InsertApplyBack");
            // Each value is written under a parameter name, the same named-parameter scheme the
            // EmpRemService invokers use when reading requests.
            __Message.WriteAnsiString("xml", xml);

            __Message.FinalizeMessage();
            // After Dispatch returns, the same message object carries the response, which is why
            // the reads below use __Message again.
            __ClientChannel.Dispatch(__Message);
            bool __Result__;
            __Result__ = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing after the reads leaves the shared message empty for the next call on this
            // proxy.
            __Message.Clear();
            return __Result__;
        }
        public virtual bool InsertApplyBackMindContent(string xml,out string errMsg)
        {
            base.__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "InsertApplyBackMindContent");
            __Message.WriteAnsiString("xml", xml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __Result__;
            __Result__ = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __Result__;
        }

        /// <summary>
        /// The @ prefix does not change the identifier; the value goes out under the name "field".
        /// </summary>
        public virtual bool GetSelType(string @field, string table, out string dataXml, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "GetSelType");
            __Message.WriteAnsiString("field", @field);
            __Message.WriteAnsiString("table", table);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __Result__;
            __Result__ = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __Result__;
        }

        public virtual bool DeleteApplyBack(string applyBackID,string sourceID, int Gnid, string ReminderID, string ApproveID, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "DeleteApplyBack");
            __Message.WriteAnsiString("applyBackID", applyBackID);
            __Message.WriteAnsiString("sourceID", sourceID);
            // Gnid is the only argument here sent as a 32-bit integer; the others go out as ANSI
            // strings.
            __Message.WriteInt32("Gnid", Gnid);
            __Message.WriteAnsiString("ReminderID", ReminderID);
            __Message.WriteAnsiString("ApproveID", ApproveID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __Result__;
            __Result__ = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __Result__;
        }

        public virtual bool GetApplyBackInfo(string ManID, int gnid, string sourceID, out string dataXml, out int FKNum, out int FKRowIndex, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "GetApplyBackInfo");
            __Message.WriteAnsiString("ManID", ManID);
            __Message.WriteInt32("gnid", gnid);
            __Message.WriteAnsiString("sourceID", sourceID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __Result__;
            __Result__ = __Message.ReadBoolean("Result");
            // Four outputs follow Result in this order: the data XML, two integers, then the error
            // text.
            dataXml = __Message.ReadAnsiString("dataXml");
            FKNum = __Message.ReadInt32("FKNum");
            FKRowIndex = __Message.ReadInt32("FKRowIndex");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __Result__;
        }

        public virtual bool GetImageField(string guid, out RemObjects.SDK.Types.Binary imageField, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "GetImageField");
            __Message.WriteAnsiString("guid", guid);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __Result__;
            __Result__ = __Message.ReadBoolean("Result");
            // The image is read through the general Read call, given its target type and the
            // default streaming format, then cast back to Binary.
            imageField = ((RemObjects.SDK.Types.Binary)(__Message.Read("imageField", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default)));
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __Result__;
        }

    }

    public class CoApplyBackService
    {
        /// <summary>
        /// Callers get the proxy typed as the interface, so they depend only on IApplyBackService.
        /// </summary>
        public static IApplyBackService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new ApplyBackService_Proxy(aMessage, aClientChannel);
        }
        public static IApplyBackService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new ApplyBackService_Proxy(aRemoteService);
        }
    }
}
