/*
 * Dispatches remote calls for the group summary service under RemObjects SDK. Each static Invoke_
 * method reads one request's fields and calls the matching IGroupSummaryService method on the
 * instance it receives. It then writes the boolean result and out strings back into the same
 * message as the reply. Four handlers read or write one field as UTF-8 and register it with an
 * ObjectDisposer inside try/finally, so it is disposed even if the handler throws; the rest use
 * only ANSI strings and booleans. GroupSummaryService_Activator builds a new GroupSummaryService
 * whenever it is asked.
 */
namespace MinoLix.GroupSummary {
    
    
    [global::RemObjects.SDK.Server.InvokerAttribute()]
    public class GroupSummaryService_Invoker : global::RemObjects.SDK.Server.Invoker {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GroupSummaryService_Invoker() {
        }
        
        /// <summary>
        /// Reads eight fields in a fixed order: six ANSI strings, description as UTF-8 and isOpen
        /// as a boolean. iscommonUse arrives as a string, not a boolean. Only Result and errMsg
        /// come back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_AddGroupSummaryMethod(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            // The capacity of 1 matches the single value registered below. The finally block
            // disposes the disposer whether the service call returns or throws.
            global::RemObjects.SDK.ObjectDisposer __disposer = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                string Index = __Message.ReadAnsiString("Index");
                string userId = __Message.ReadAnsiString("userId");
                string methodName = __Message.ReadAnsiString("methodName");
                // description is the only input in this handler read as UTF-8, so the client has
                // to write this field with the matching UTF-8 call while the other string fields
                // stay ANSI.
                string description = __Message.ReadUtf8String("description");
                string GroupXml = __Message.ReadAnsiString("GroupXml");
                bool isOpen = __Message.ReadBoolean("isOpen");
                string viewName = __Message.ReadAnsiString("viewName");
                string iscommonUse = __Message.ReadAnsiString("iscommonUse");
                // The value is registered only after every read has finished; if a read throws
                // first, the disposer is still empty when the finally block runs.
                __disposer.Add(description);
                bool __result;
                string errMsg;
                // The cast throws InvalidCastException if the instance does not implement
                // IGroupSummaryService. __result is passed on unchecked, so a false return still
                // yields a normal reply.
                __result = ((global::MinoLix.GroupSummary.IGroupSummaryService)(__Instance)).AddGroupSummaryMethod(Index, userId, methodName, description, GroupXml, isOpen, viewName, iscommonUse, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "GroupSummary", "GroupSummaryService", "AddGroupSummaryMethod");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                // This out parameter is assigned only inside try. If an exception escapes, the
                // method exits by throwing, which C# allows without assigning it.
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __disposer.Dispose();
            }
        }
        
        /// <summary>
        /// Takes a single ANSI string read under the lower-case name index, while the add and
        /// update handlers use Index. No disposer is needed because nothing here is UTF-8.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_DeleteGroupSummaryMethod(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string index = __Message.ReadAnsiString("index");
            bool __result;
            string errMsg;
            __result = ((global::MinoLix.GroupSummary.IGroupSummaryService)(__Instance)).DeleteGroupSummaryMethod(index, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GroupSummary", "GroupSummaryService", "DeleteGroupSummaryMethod");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Besides errMsg, the service returns two strings, commonQuerySql and parasXml. They are
        /// written after Result in that order, and all are ANSI.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetCommonQueryByGUID(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string GUID = __Message.ReadAnsiString("GUID");
            string groupTypeXml = __Message.ReadAnsiString("groupTypeXml");
            bool __result;
            string commonQuerySql;
            string parasXml;
            string errMsg;
            __result = ((global::MinoLix.GroupSummary.IGroupSummaryService)(__Instance)).GetCommonQueryByGUID(GUID, groupTypeXml, out commonQuerySql, out parasXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GroupSummary", "GroupSummaryService", "GetCommonQueryByGUID");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("commonQuerySql", commonQuerySql);
            __Message.WriteAnsiString("parasXml", parasXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Takes the same GUID and groupTypeXml inputs as GetCommonQueryByGUID, but the service
        /// hands back a single commonQueryXml string instead of the two.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetCommonQueryDataSetByGUID(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string GUID = __Message.ReadAnsiString("GUID");
            string groupTypeXml = __Message.ReadAnsiString("groupTypeXml");
            bool __result;
            string commonQueryXml;
            string errMsg;
            __result = ((global::MinoLix.GroupSummary.IGroupSummaryService)(__Instance)).GetCommonQueryDataSetByGUID(GUID, groupTypeXml, out commonQueryXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GroupSummary", "GroupSummaryService", "GetCommonQueryDataSetByGUID");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("commonQueryXml", commonQueryXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Here the UTF-8 value is an output: dataXml is written with WriteUtf8String while errMsg
        /// stays ANSI, so the client must read the two fields with different calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetGroupMethodForCode(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            global::RemObjects.SDK.ObjectDisposer __disposer = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                string Code = __Message.ReadAnsiString("Code");
                bool __result;
                string dataXml;
                string errMsg;
                __result = ((global::MinoLix.GroupSummary.IGroupSummaryService)(__Instance)).GetGroupMethodForCode(Code, out dataXml, out errMsg);
                // Added only after the service call returns; if that call throws, the disposer is
                // empty when the finally block runs.
                __disposer.Add(dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "GroupSummary", "GroupSummaryService", "GetGroupMethodForCode");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteUtf8String("dataXml", dataXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __disposer.Dispose();
            }
        }
        
        /// <summary>
        /// Same pattern as GetGroupMethodForCode: dataXml goes out as UTF-8 and is disposed in
        /// finally. The lookup is keyed by userId and viewName, read in that order.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetGroupMethodForUserId(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            global::RemObjects.SDK.ObjectDisposer __disposer = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                string userId = __Message.ReadAnsiString("userId");
                string viewName = __Message.ReadAnsiString("viewName");
                bool __result;
                string dataXml;
                string errMsg;
                __result = ((global::MinoLix.GroupSummary.IGroupSummaryService)(__Instance)).GetGroupMethodForUserId(userId, viewName, out dataXml, out errMsg);
                __disposer.Add(dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "GroupSummary", "GroupSummaryService", "GetGroupMethodForUserId");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteUtf8String("dataXml", dataXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __disposer.Dispose();
            }
        }
        
        /// <summary>
        /// Unlike the two GetGroupMethod handlers, dataXml goes out as an ANSI string and no
        /// disposer is used. The first field is read under the name durrentUserId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetSummarySchema(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string durrentUserId = __Message.ReadAnsiString("durrentUserId");
            string viewName = __Message.ReadAnsiString("viewName");
            bool __result;
            string dataXml;
            string errMsg;
            __result = ((global::MinoLix.GroupSummary.IGroupSummaryService)(__Instance)).GetSummarySchema(durrentUserId, viewName, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GroupSummary", "GroupSummaryService", "GetSummarySchema");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads five fields: Index, methodName, description as UTF-8, isOpen as a boolean and
        /// iscommonUse as a string. It is the add handler's field set without userId, GroupXml and
        /// viewName, and description is disposed in finally as there.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_UpdateGroupSummaryMethod(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            global::RemObjects.SDK.ObjectDisposer __disposer = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                string Index = __Message.ReadAnsiString("Index");
                string methodName = __Message.ReadAnsiString("methodName");
                string description = __Message.ReadUtf8String("description");
                bool isOpen = __Message.ReadBoolean("isOpen");
                string iscommonUse = __Message.ReadAnsiString("iscommonUse");
                __disposer.Add(description);
                bool __result;
                string errMsg;
                __result = ((global::MinoLix.GroupSummary.IGroupSummaryService)(__Instance)).UpdateGroupSummaryMethod(Index, methodName, description, isOpen, iscommonUse, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "GroupSummary", "GroupSummaryService", "UpdateGroupSummaryMethod");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __disposer.Dispose();
            }
        }
        
        /// <summary>
        /// Reads Index, XAxis, YAxis and ChartType as four ANSI strings and returns only Result and
        /// errMsg. Nothing is UTF-8, so no disposer is used.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_UpdateGroupSummaryChart(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string Index = __Message.ReadAnsiString("Index");
            string XAxis = __Message.ReadAnsiString("XAxis");
            string YAxis = __Message.ReadAnsiString("YAxis");
            string ChartType = __Message.ReadAnsiString("ChartType");
            bool __result;
            string errMsg;
            __result = ((global::MinoLix.GroupSummary.IGroupSummaryService)(__Instance)).UpdateGroupSummaryChart(Index, XAxis, YAxis, ChartType, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GroupSummary", "GroupSummaryService", "UpdateGroupSummaryChart");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }
    
    /// <summary>
    /// Supplies GroupSummaryService objects to the RemObjects server and keeps no state of its own.
    /// </summary>
    [global::RemObjects.SDK.ActivatorAttribute()]
    public class GroupSummaryService_Activator : global::RemObjects.SDK.Server.ServiceActivator {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GroupSummaryService_Activator() {
        }
        
        /// <summary>
        /// Returns a new GroupSummaryService on every call. The Invoke_ handlers cast whatever
        /// instance they receive to IGroupSummaryService, so if they are given these objects, the
        /// class has to implement that interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override global::RemObjects.SDK.IROService CreateInstance() {
            return new GroupSummaryService();
        }
    }
}
