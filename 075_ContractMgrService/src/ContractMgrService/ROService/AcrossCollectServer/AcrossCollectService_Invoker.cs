/*
 * Turns remote calls on the AcrossCollect service into calls on IAcrossCollectService and writes
 * the replies. Each static Invoke_ method receives the service instance, the request message and
 * the channel info. It reads the named parameters from the message, casts the instance to the
 * interface and calls the matching method. It then reuses the same message object as the reply: it
 * initializes it, writes the Boolean Result and any out strings, and finalizes it. The class has
 * no fields, so nothing carries over from one call to the next.
 */
using System;
using System.Web;
using System.Runtime.CompilerServices;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.AcrossCollectServer {
  #pragma warning disable 1591

    /// <summary>
    /// InvokerAttribute marks this class for the RemObjects SDK server; the empty constructor does
    /// no work, and every member that does work is static.
    /// </summary>
    [RemObjects.SDK.Server.InvokerAttribute()]
    public class AcrossCollectService_Invoker : RemObjects.SDK.Server.Invoker {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AcrossCollectService_Invoker() {
        }
        
        /// <summary>
        /// Takes one input, viewName, and returns a Boolean plus two strings, outXml and errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetViewSchema(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            // Each parameter is read by its wire name. Every read happens before
            // InitializeResponseMessage, because that call turns this same message object into the
            // reply.
            System.String viewName = __Message.ReadAnsiString(@"viewName");
            System.Boolean result;
            System.String outXml;
            System.String errMsg;
            // The cast throws InvalidCastException if the instance passed in does not implement
            // IAcrossCollectService. Whatever the implementation assigns to outXml and errMsg is
            // written back unchanged.
            result = ((ContractMgrService.ROService.AcrossCollectServer.IAcrossCollectService)(__Instance)).GetViewSchema(viewName, out outXml, out errMsg);
            // The first two strings give the library and interface names, both
            // AcrossCollectService here, and the last names the method this reply answers.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AcrossCollectService", "AcrossCollectService", "GetViewSchema");
            // Result is written first, then the out parameters in the order the interface method
            // declares them.
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"outXml", outXml);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            // In every method of this class, nothing is written to the message after
            // FinalizeMessage.
            __Message.FinalizeMessage();
            // The out parameter has to be assigned before the method returns, and every Invoke_
            // method here assigns the same roDefault value.
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Follows the same steps as Invoke_GetViewSchema, but reads two inputs, funId and then
        /// userId, and returns its text under the name outStr instead of outXml.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetOutFieldList(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String funId = __Message.ReadAnsiString(@"funId");
            System.String userId = __Message.ReadAnsiString(@"userId");
            System.Boolean result;
            System.String outStr;
            System.String errMsg;
            result = ((ContractMgrService.ROService.AcrossCollectServer.IAcrossCollectService)(__Instance)).GetOutFieldList(funId, userId, out outStr, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AcrossCollectService", "AcrossCollectService", "GetOutFieldList");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"outStr", outStr);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads only funId; unlike Invoke_GetOutFieldList it reads no userId, so the request
        /// carries one parameter fewer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetSearchFieldList(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String funId = __Message.ReadAnsiString(@"funId");
            System.Boolean result;
            System.String outStr;
            System.String errMsg;
            result = ((ContractMgrService.ROService.AcrossCollectServer.IAcrossCollectService)(__Instance)).GetSearchFieldList(funId, out outStr, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AcrossCollectService", "AcrossCollectService", "GetSearchFieldList");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"outStr", outStr);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads funId and userId in the same order as Invoke_GetOutFieldList, but writes its
        /// payload back under the name outXml.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetAcrossCollectProjectList(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String funId = __Message.ReadAnsiString(@"funId");
            System.String userId = __Message.ReadAnsiString(@"userId");
            System.Boolean result;
            System.String outXml;
            System.String errMsg;
            result = ((ContractMgrService.ROService.AcrossCollectServer.IAcrossCollectService)(__Instance)).GetAcrossCollectProjectList(funId, userId, out outXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AcrossCollectService", "AcrossCollectService", "GetAcrossCollectProjectList");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"outXml", outXml);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Takes a single ID and replies with only Result and errMsg; the reply carries no data
        /// payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_DeleteAcrossCollectProjectByID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String ID = __Message.ReadAnsiString(@"ID");
            System.Boolean result;
            System.String errMsg;
            result = ((ContractMgrService.ROService.AcrossCollectServer.IAcrossCollectService)(__Instance)).DeleteAcrossCollectProjectByID(ID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AcrossCollectService", "AcrossCollectService", "DeleteAcrossCollectProjectByID");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads ten string parameters in a fixed order and passes them to the interface by
        /// position. If the interface signature changes, this list of reads and the argument order
        /// must change with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_UpdateAcrossCollectProjectByID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String ID = __Message.ReadAnsiString(@"ID");
            System.String funCode = __Message.ReadAnsiString(@"funCode");
            System.String x_axisFieldList = __Message.ReadAnsiString(@"x_axisFieldList");
            System.String y_axisFieldList = __Message.ReadAnsiString(@"y_axisFieldList");
            System.String countFieldList = __Message.ReadAnsiString(@"countFieldList");
            System.String principalID = __Message.ReadAnsiString(@"principalID");
            System.String projectName = __Message.ReadAnsiString(@"projectName");
            // isPublic, like isCommonMark below, travels as an ANSI string rather than a Boolean,
            // so the implementation decides how to interpret it.
            System.String isPublic = __Message.ReadAnsiString(@"isPublic");
            System.String note = __Message.ReadAnsiString(@"note");
            System.String isCommonMark = __Message.ReadAnsiString(@"isCommonMark");
            System.Boolean result;
            System.String errMsg;
            // The reply holds nothing beyond Result and errMsg, so a caller learns of success only
            // through the Boolean and the message text.
            result = ((ContractMgrService.ROService.AcrossCollectServer.IAcrossCollectService)(__Instance)).UpdateAcrossCollectProjectByID(ID, funCode, x_axisFieldList, y_axisFieldList, countFieldList, principalID, projectName, isPublic, note, isCommonMark, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AcrossCollectService", "AcrossCollectService", "UpdateAcrossCollectProjectByID");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads the same ten parameters, in the same order, as
        /// Invoke_UpdateAcrossCollectProjectByID. It differs only in which interface method it
        /// calls and in the method name it puts in the reply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_SaveAcrossCollectProjectByID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            System.String ID = __Message.ReadAnsiString(@"ID");
            System.String funCode = __Message.ReadAnsiString(@"funCode");
            System.String x_axisFieldList = __Message.ReadAnsiString(@"x_axisFieldList");
            System.String y_axisFieldList = __Message.ReadAnsiString(@"y_axisFieldList");
            System.String countFieldList = __Message.ReadAnsiString(@"countFieldList");
            System.String principalID = __Message.ReadAnsiString(@"principalID");
            System.String projectName = __Message.ReadAnsiString(@"projectName");
            System.String isPublic = __Message.ReadAnsiString(@"isPublic");
            System.String note = __Message.ReadAnsiString(@"note");
            System.String isCommonMark = __Message.ReadAnsiString(@"isCommonMark");
            System.Boolean result;
            System.String errMsg;
            // The arguments go to SaveAcrossCollectProjectByID in the same positions as they would
            // for the update call, so both methods share one parameter layout.
            result = ((ContractMgrService.ROService.AcrossCollectServer.IAcrossCollectService)(__Instance)).SaveAcrossCollectProjectByID(ID, funCode, x_axisFieldList, y_axisFieldList, countFieldList, principalID, projectName, isPublic, note, isCommonMark, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AcrossCollectService", "AcrossCollectService", "SaveAcrossCollectProjectByID");
            __Message.WriteBoolean(@"Result", result);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }
}
