/*
 * Serves remote calls to BrasaVelService over the SDK's message layer. Each static Invoke_ method
 * takes the incoming request message and reads the named parameters from it. It then calls the
 * matching method on the service instance through IBrasaVelService and writes the result and every
 * out value back into the same message as the response. The activator supplies the instance that
 * the invokers receive. The two report methods also hand their binary output to a disposer, which
 * releases it once it has been written. No state is kept between calls; all data lives in the
 * message and in the service instance passed in.
 */
namespace ContractMgrService.ROService.BrasaVelService {
    using RemObjects.SDK.Server;
    using RemObjects.SDK;
    
    
    /// <summary>
    /// These elements form the wire contract with the caller: each method's parameter names, their
    /// read order, the library name "BrasaVel", the service name and the method name. Any rename
    /// here has to be matched on the calling side.
    /// </summary>
    [RemObjects.SDK.Server.InvokerAttribute()]
    public class BrasaVelService_Invoker : RemObjects.SDK.Server.Invoker {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BrasaVelService_Invoker() {
        }
        
        /// <summary>
        /// Reads funId, schemaId, searchGUID and currentPage, then calls DSTransformByAuthority. It
        /// returns that method's bool together with dataXml, detailXml, pageCount and errMsg. Its
        /// wire shape is the same as Invoke_DSTransform; only the service method called and the
        /// method name in the response header differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_DSTransformByAuthority(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            // All request fields are read before InitializeResponseMessage, because the response
            // is built in this same message object.
            int funId = __Message.ReadInt32("funId");
            int schemaId = __Message.ReadInt32("schemaId");
            string searchGUID = __Message.ReadAnsiString("searchGUID");
            int currentPage = __Message.ReadInt32("currentPage");
            bool resDSTransformByAuthority;
            string dataXml;
            string detailXml;
            int pageCount;
            string errMsg;
            // The cast throws InvalidCastException if the activated instance does not implement
            // IBrasaVelService. If the service method itself throws, no response is written here
            // and the exception leaves this method.
            resDSTransformByAuthority = ((IBrasaVelService)(__Instance)).DSTransformByAuthority(funId, schemaId, searchGUID, currentPage, out dataXml, out detailXml, out pageCount, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BrasaVel", "BrasaVelService", "DSTransformByAuthority");
            __Message.WriteBoolean("Result", resDSTransformByAuthority);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("detailXml", detailXml);
            __Message.WriteInt32("pageCount", pageCount);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            // The out parameter is assigned last, so it is only reached after the response message
            // has been finalized.
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Same request fields and response layout as Invoke_DSTransformByAuthority, but dispatches
        /// to DSTransform.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_DSTransform(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            int schemaId = __Message.ReadInt32("schemaId");
            string searchGUID = __Message.ReadAnsiString("searchGUID");
            int currentPage = __Message.ReadInt32("currentPage");
            bool resDSTransform;
            string dataXml;
            string detailXml;
            int pageCount;
            string errMsg;
            resDSTransform = ((IBrasaVelService)(__Instance)).DSTransform(funId, schemaId, searchGUID, currentPage, out dataXml, out detailXml, out pageCount, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BrasaVel", "BrasaVelService", "DSTransform");
            __Message.WriteBoolean("Result", resDSTransform);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("detailXml", detailXml);
            __Message.WriteInt32("pageCount", pageCount);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads templateName in place of currentPage, so this call carries no paging. It returns
        /// the report as a Binary named xlsData, plus errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetTransformReport(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            // The disposer, created with room for one object, holds the Binary result. The finally
            // block releases it whether or not writing the response succeeds.
            RemObjects.SDK.ObjectDisposer __disposeList = new RemObjects.SDK.ObjectDisposer(1);
            try {
                int funId = __Message.ReadInt32("funId");
                int schemaId = __Message.ReadInt32("schemaId");
                string searchGUID = __Message.ReadAnsiString("searchGUID");
                string templateName = __Message.ReadAnsiString("templateName");
                bool resGetTransformReport;
                RemObjects.SDK.Types.Binary xlsData;
                string errMsg;
                resGetTransformReport = ((IBrasaVelService)(__Instance)).GetTransformReport(funId, schemaId, searchGUID, templateName, out xlsData, out errMsg);
                // xlsData is registered right after the call. If GetTransformReport throws,
                // nothing is added and the finally block disposes an empty list.
                __disposeList.Add(xlsData);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "BrasaVel", "BrasaVelService", "GetTransformReport");
                __Message.WriteBoolean("Result", resGetTransformReport);
                // The Binary is serialized with its declared type and the default streaming
                // format. Disposal is deferred to the finally block, so the Binary is still alive
                // while it is written and the message finalized.
                __Message.Write("xlsData", xlsData, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __disposeList.Dispose();
            }
        }
        
        /// <summary>
        /// Same flow as Invoke_GetTransformReport, including the deferred disposal of xlsData, but
        /// dispatches to GetTransformReportByAuthority.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetTransformReportByAuthority(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            RemObjects.SDK.ObjectDisposer __disposeList = new RemObjects.SDK.ObjectDisposer(1);
            try {
                int funId = __Message.ReadInt32("funId");
                int schemaId = __Message.ReadInt32("schemaId");
                string searchGUID = __Message.ReadAnsiString("searchGUID");
                string templateName = __Message.ReadAnsiString("templateName");
                bool resGetTransformReportByAuthority;
                RemObjects.SDK.Types.Binary xlsData;
                string errMsg;
                resGetTransformReportByAuthority = ((IBrasaVelService)(__Instance)).GetTransformReportByAuthority(funId, schemaId, searchGUID, templateName, out xlsData, out errMsg);
                __disposeList.Add(xlsData);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "BrasaVel", "BrasaVelService", "GetTransformReportByAuthority");
                __Message.WriteBoolean("Result", resGetTransformReportByAuthority);
                __Message.Write("xlsData", xlsData, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __disposeList.Dispose();
            }
        }
        
        /// <summary>
        /// Takes only funId and returns a string Result rather than a bool, along with errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetTemplateNames(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string resGetTemplateNames;
            string errMsg;
            resGetTemplateNames = ((IBrasaVelService)(__Instance)).GetTemplateNames(funId, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BrasaVel", "BrasaVelService", "GetTemplateNames");
            __Message.WriteAnsiString("Result", resGetTemplateNames);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads funID, spelled with a capital D unlike the other methods' funId, and usePurpose.
        /// It returns Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetSchemas(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funID = __Message.ReadInt32("funID");
            string usePurpose = __Message.ReadAnsiString("usePurpose");
            bool resGetSchemas;
            string dataXml;
            string errMsg;
            resGetSchemas = ((IBrasaVelService)(__Instance)).GetSchemas(funID, usePurpose, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BrasaVel", "BrasaVelService", "GetSchemas");
            __Message.WriteBoolean("Result", resGetSchemas);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }
    
    /// <summary>
    /// Supplies, through CreateInstance, a new BrasaVelService object each time it is called.
    /// </summary>
    [RemObjects.SDK.ActivatorAttribute()]
    public class BrasaVelService_Activator : RemObjects.SDK.Server.ServiceActivator {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BrasaVelService_Activator() {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override RemObjects.SDK.IROService CreateInstance() {
            // Each instance this returns is what the invoker methods cast to
            // IBrasaVelService.
            return new BrasaVelService();
        }
    }
}
