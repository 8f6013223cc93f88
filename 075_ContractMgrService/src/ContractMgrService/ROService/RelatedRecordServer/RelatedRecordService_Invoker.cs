/*
 * Server-side dispatch for RelatedRecordService. RemObjects calls one static Invoke_ method per
 * incoming request, passing the service instance, the request message and the channel info. Each
 * method reads its inputs from the message by name, casts the instance to IRelatedRecordService
 * and calls the matching method. It then reuses the same message object as the response: it
 * initializes it with library and interface RelatedRecordService and the method name, writes
 * Result and then any out values, and finalizes it. RelatedRecordService_Activator supplies the
 * service object, making a new RelatedRecordService on each CreateInstance call.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.RelatedRecordServer;
using ContractMgrService.ROService.SysModuleAssociateConfigServer;
using ContractMgrService.ROService.MainPageServer;

namespace ContractMgrService.ROService.RelatedRecordServer
{
    /// <summary>
    /// Marks the class so RemObjects can find it as an invoker. All its Invoke_ methods are static,
    /// so it keeps no state between requests.
    /// </summary>
    [InvokerAttribute]
    public class RelatedRecordService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public RelatedRecordService_Invoker()
            : base()
        {
        }

        /// <summary>
        /// Each Invoke_ method first sets __oResponseOptions to roDefault, because C# requires an
        /// out parameter to be assigned before the method returns normally.
        /// </summary>
        public static void Invoke_GetCaptionConfig(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            __oResponseOptions = ResponseOptions.roDefault;
            // All inputs are read before InitializeResponseMessage, because that call turns this
            // same message object into the response.
            string language = __Message.ReadAnsiString("language");
            bool ret;
            string dataXml, errMsg;
            // The cast throws InvalidCastException if the instance does not implement
            // IRelatedRecordService, and that happens before any response is written.
            ret = ((IRelatedRecordService)__Instance).GetCaptionConfig(language, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "RelatedRecordService", "RelatedRecordService", "GetCaptionConfig");
            // Result is written first, then dataXml and errMsg, under the names a client reads
            // back.
            __Message.WriteBoolean("Result", ret);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();


        }

        public static void Invoke_GetCurrentFunction(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            __oResponseOptions = ResponseOptions.roDefault;
            // funId is read as a 32-bit integer, so a client must send it with an integer write.
            int funId = __Message.ReadInt32("funId");
            bool ret;
            string dataXml, errMsg;
            ret = ((IRelatedRecordService)__Instance).GetCurrentFunction(funId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "RelatedRecordService", "RelatedRecordService", "GetCurrentFunction");
            __Message.WriteBoolean("Result", ret);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();


        }

        public static void Invoke_GetRelateModule(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            __oResponseOptions = ResponseOptions.roDefault;
            string userID = __Message.ReadAnsiString("userID");
            bool ret;
            string dataXml, errMsg;
            ret = ((IRelatedRecordService)__Instance).GetRelateModule(userID, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "RelatedRecordService", "RelatedRecordService", "GetRelateModule");
            __Message.WriteBoolean("Result", ret);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();


        }

        public static void Invoke_GetRelateRecord(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            __oResponseOptions = ResponseOptions.roDefault;
            string sourceID = __Message.ReadAnsiString("sourceID");
            // Reads sourceID and then funId, following the parameter order of GetRelateRecord.
            int funId = __Message.ReadInt32("funId");
            bool ret;
            string dataXml, errMsg;
            ret = ((IRelatedRecordService)__Instance).GetRelateRecord(sourceID, funId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "RelatedRecordService", "RelatedRecordService", "GetRelateRecord");
            __Message.WriteBoolean("Result", ret);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();


        }

        public static void Invoke_Save(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            __oResponseOptions = ResponseOptions.roDefault;
            // Reads four inputs, two integers and two strings, in the parameter order of Save:
            // funId, sourceID, interactionFunCode, interactionKeyID.
            int funId = __Message.ReadInt32("funId");
            string sourceID = __Message.ReadAnsiString("sourceID");
            int interactionFunCode = __Message.ReadInt32("interactionFunCode");
            string interactionKeyID = __Message.ReadAnsiString("interactionKeyID");
            bool ret;
            string errMsg;
            ret = ((IRelatedRecordService)__Instance).Save(funId, sourceID, interactionFunCode, interactionKeyID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "RelatedRecordService", "RelatedRecordService", "Save");
            // Save replies with Result and errMsg only, since it has no dataXml to write.
            __Message.WriteBoolean("Result", ret);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();


        }

        public static void Invoke_Delete(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            __oResponseOptions = ResponseOptions.roDefault;
            string keyValue = __Message.ReadAnsiString("keyValue");
            bool ret;
            string errMsg;
            // Delete takes a single keyValue and, like Save, replies with only Result and errMsg.
            ret = ((IRelatedRecordService)__Instance).Delete(keyValue, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "RelatedRecordService", "RelatedRecordService", "Delete");
            __Message.WriteBoolean("Result", ret);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();

        }

    }
    /// <summary>
    /// Registers the class with RemObjects as the activator. Each CreateInstance call returns a new
    /// RelatedRecordService.
    /// </summary>
    [ActivatorAttribute]
    public class RelatedRecordService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public override IROService CreateInstance() { return new RelatedRecordService(); }
    }
}
