/*
 * Holds both server-side halves of the AdvanceQuery remote service: an invoker that unpacks each
 * request and an activator that creates the service object. Each static Invoke_ method reads named
 * parameters from the message and casts the instance it receives to IAdvanceQueryService. It calls
 * the matching method, then writes Result, any dataXml and errMsg back into the same message. The
 * activator's CreateInstance builds a new AdvanceQueryService. Neither class keeps fields, so no
 * state is shared between calls.
 */
using System;
using System.Web;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.AdvanceQueryServer;

namespace ContractMgrService.ROService.AdvanceQueryServer {
  #pragma warning disable 1591
    
    /// <summary>
    /// The cast inside each method uses the short interface name brought in by the using directive.
    /// Each reply is initialized with the library name NewLibrary.
    /// </summary>
    [InvokerAttribute()]
    public class AdvanceQueryService_Invoker : RemObjects.SDK.Server.Invoker {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdvanceQueryService_Invoker() {
        }
        
        /// <summary>
        /// Reads seven strings and one Boolean, in this exact order, before calling AddProject.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_AddProject(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String code = __Message.ReadAnsiString(@"code");
            System.String userID = __Message.ReadAnsiString(@"userID");
            System.String methodName = __Message.ReadAnsiString(@"methodName");
            System.String xmlCondition = __Message.ReadAnsiString(@"xmlCondition");
            System.String xmlOrderOption = __Message.ReadAnsiString(@"xmlOrderOption");
            System.String description = __Message.ReadAnsiString(@"description");
            System.String tableName = __Message.ReadAnsiString(@"tableName");
            // isOpen is the only non-string input in this file and is read with ReadBoolean, so it
            // arrives as a Boolean rather than text.
            System.Boolean isOpen = __Message.ReadBoolean(@"isOpen");
            System.Boolean result;
            System.String errMsg;
            // Throws InvalidCastException if the instance does not implement IAdvanceQueryService;
            // errMsg is written back exactly as the implementation sets it.
            result = ((IAdvanceQueryService)(__Instance)).AddProject(code, userID, methodName, xmlCondition, xmlOrderOption, description, tableName, isOpen, out errMsg);
            // The reply's library name is NewLibrary, while its interface name is
            // AdvanceQueryService.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "AdvanceQueryService", "AddProject");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            // As in every Invoke_ method here, the out parameter is given roDefault before
            // returning, which the language requires.
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Takes only code, the same key that AddProject and ModifyProject receive first, and
        /// returns Result with errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_DeleteProject(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String code = __Message.ReadAnsiString(@"code");
            System.Boolean result;
            System.String errMsg;
            result = ((IAdvanceQueryService)(__Instance)).DeleteProject(code, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "AdvanceQueryService", "DeleteProject");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Looks up by code and returns the data as the dataXml string, written after Result and
        /// before errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetProject(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String code = __Message.ReadAnsiString(@"code");
            System.Boolean result;
            System.String dataXml;
            System.String errMsg;
            result = ((IAdvanceQueryService)(__Instance)).GetProject(code, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "AdvanceQueryService", "GetProject");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"dataXml", dataXml);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads the same eight parameters in the same order as Invoke_AddProject; only the
        /// interface method and the method name in the reply differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_ModifyProject(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String code = __Message.ReadAnsiString(@"code");
            System.String userID = __Message.ReadAnsiString(@"userID");
            System.String methodName = __Message.ReadAnsiString(@"methodName");
            System.String xmlCondition = __Message.ReadAnsiString(@"xmlCondition");
            System.String xmlOrderOption = __Message.ReadAnsiString(@"xmlOrderOption");
            System.String description = __Message.ReadAnsiString(@"description");
            System.String tableName = __Message.ReadAnsiString(@"tableName");
            System.Boolean isOpen = __Message.ReadBoolean(@"isOpen");
            System.Boolean result;
            System.String errMsg;
            result = ((IAdvanceQueryService)(__Instance)).ModifyProject(code, userID, methodName, xmlCondition, xmlOrderOption, description, tableName, isOpen, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "AdvanceQueryService", "ModifyProject");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads userID first and then viewName, the same order in which they are passed to
        /// GetProjectByUserID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetProjectByUserID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String userID = __Message.ReadAnsiString(@"userID");
            System.String viewName = __Message.ReadAnsiString(@"viewName");
            System.Boolean result;
            System.String dataXml;
            System.String errMsg;
            // dataXml and errMsg are filled by the implementation and written back in that order
            // after Result.
            result = ((IAdvanceQueryService)(__Instance)).GetProjectByUserID(userID, viewName, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "AdvanceQueryService", "GetProjectByUserID");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"dataXml", dataXml);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Passes tableName on exactly as received and returns the result as dataXml alongside
        /// errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetTableSchema(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String tableName = __Message.ReadAnsiString(@"tableName");
            System.Boolean result;
            System.String dataXml;
            System.String errMsg;
            result = ((IAdvanceQueryService)(__Instance)).GetTableSchema(tableName, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "AdvanceQueryService", "GetTableSchema");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"dataXml", dataXml);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }
    
    /// <summary>
    /// ActivatorAttribute registers this class with the server; it holds no fields, so separate
    /// CreateInstance calls share nothing.
    /// </summary>
    [ActivatorAttribute()]
    public class AdvanceQueryService_Activator : RemObjects.SDK.Server.ServiceActivator {
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdvanceQueryService_Activator() {
        }
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override RemObjects.SDK.IROService CreateInstance() {
            // Each call constructs a new AdvanceQueryService, and how often it is called is
            // decided by whatever calls it.
            return new AdvanceQueryService();
        }
    }
}
