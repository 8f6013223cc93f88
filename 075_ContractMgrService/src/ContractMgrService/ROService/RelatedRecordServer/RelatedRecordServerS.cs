/*
 * Client-side RemObjects SDK proxy for the remote RelatedRecordService, with a static factory that
 * returns it behind the IRelatedRecordService interface. Every call follows the same fixed
 * sequence on the shared __Message: initialize a request naming the service, active interface and
 * method; write the arguments by name; finalize; dispatch over __ClientChannel; read Result and
 * the out strings; and clear the message. Because one message object serves every call, each call
 * must finish reading its replies before Clear resets the message for the next call. Argument
 * names and types written here must match what the server reads.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.RelatedRecordServer
{
    public class RelatedRecordService_Proxy : Proxy, IRelatedRecordService, IROService
    {
        public RelatedRecordService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public RelatedRecordService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public RelatedRecordService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public RelatedRecordService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Supplies the interface name the base Proxy uses by default; the constructors taking
        /// aOverrideInterfaceName pass an alternative to the base class.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "RelatedRecordService";
        }

        public virtual bool GetCaptionConfig(string language, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "RelatedRecordService", __GetActiveInterfaceName(), "GetCaptionConfig");
            __Message.WriteAnsiString("language", language);
            __Message.FinalizeMessage();

            // Dispatch returns only after the reply has been loaded into __Message, which is why
            // the Read calls can follow directly.
            __ClientChannel.Dispatch(__Message);

            // Replies are read by name: Result holds the boolean return value, followed by each
            // out parameter.
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing after reading leaves the shared message empty for the next call on this
            // proxy.
            __Message.Clear();
            return result;
        }

        public virtual bool GetCurrentFunction(int funId, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "RelatedRecordService", __GetActiveInterfaceName(), "GetCurrentFunction");
            __Message.WriteInt32("funId", funId);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);

            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        public virtual bool GetRelateModule(string userID, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "RelatedRecordService", __GetActiveInterfaceName(), "GetRelateModule");
            __Message.WriteAnsiString("userID", userID);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);

            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        public virtual bool GetRelateRecord(string sourceID, int funId, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "RelatedRecordService", __GetActiveInterfaceName(), "GetRelateRecord");
            __Message.WriteAnsiString("sourceID", sourceID);
            __Message.WriteInt32("funId", funId);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);

            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Writes four arguments in a fixed order; the reply carries no dataXml, only Result and
        /// errMsg.
        /// </summary>
        public virtual bool Save(int funId, string sourceID, int interactionFunCode, string interactionKeyID, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "RelatedRecordService", __GetActiveInterfaceName(), "Save");
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("sourceID", sourceID);
            __Message.WriteInt32("interactionFunCode", interactionFunCode);
            __Message.WriteAnsiString("interactionKeyID", interactionKeyID);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);

            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        public virtual bool Delete(string keyValue, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "RelatedRecordService", __GetActiveInterfaceName(), "Delete");
            __Message.WriteAnsiString("keyValue", keyValue);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);

            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
    }

    /// <summary>
    /// Factory that hides the concrete proxy behind IRelatedRecordService; each Create call
    /// constructs a new proxy.
    /// </summary>
    public class CoRelatedRecordService
    {
        public static IRelatedRecordService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new RelatedRecordService_Proxy(aMessage, aClientChannel);
        }

        public static IRelatedRecordService Create(IRemoteService aRemoteService)
        {
            return new RelatedRecordService_Proxy(aRemoteService);
        }
    }
}
