/*
 * Dispatches remote calls for the grid layout service under RemObjects SDK. Each static Invoke_
 * method reads one request from the message it is given and passes the values to the matching
 * IGridLoayOutServer method on the service instance it receives. It then writes that method's
 * return value and out parameters back into the same message as the reply. The Save handlers send
 * a layout string and get back a success flag and error text, and the Get handlers also return a
 * dataXml string. GridLoayOutServer_Activator supplies service objects by building a new
 * GridLoayOutServer each time it is asked.
 */
namespace MinoLix.GridLoayOutServer {
    
    
    /// <summary>
    /// The class holds no fields, and every handler is static and works only through its three
    /// inputs, so nothing is shared between calls that pass through here.
    /// </summary>
    [global::RemObjects.SDK.Server.InvokerAttribute()]
    public class GridLoayOutServer_Invoker : global::RemObjects.SDK.Server.Invoker {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GridLoayOutServer_Invoker() {
        }
        
        /// <summary>
        /// Handles SaveDevGridLayout by reading gridLayoutName, userId and GridLayout as ANSI
        /// strings in the same order as the interface method's parameters. Keep that order in step
        /// with the order the client writes them. Only Result and errMsg go back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_SaveDevGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string gridLayoutName = __Message.ReadAnsiString("gridLayoutName");
            string userId = __Message.ReadAnsiString("userId");
            string GridLayout = __Message.ReadAnsiString("GridLayout");
            bool __result;
            string errMsg;
            // The cast throws InvalidCastException if the instance does not implement
            // IGridLoayOutServer. __result is passed through without being checked, so a false
            // return still produces an ordinary reply and the failure shows only in Result and
            // errMsg. An exception from the service method is not caught here and leaves the
            // handler before any reply is written.
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).SaveDevGridLayout(gridLayoutName, userId, GridLayout, out errMsg);
            // The reply is built in the same __Message that carried the request, so every read has
            // to come before this call. The three strings name the library, the service and the
            // method the response belongs to.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "SaveDevGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            // Writes follow the order Result, then each out parameter; a client reading the reply
            // positionally depends on this order.
            __Message.FinalizeMessage();
            // All handlers in this class set roDefault, the only response option assigned in this
            // file.
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Same flow and same three inputs and two outputs as SaveDevGridLayout, but forwarded to
        /// SaveEMGridLayout. The handlers differ only in which interface method they call and the
        /// method name they put on the reply.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_SaveEMGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string gridLayoutName = __Message.ReadAnsiString("gridLayoutName");
            string userId = __Message.ReadAnsiString("userId");
            string GridLayout = __Message.ReadAnsiString("GridLayout");
            bool __result;
            string errMsg;
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).SaveEMGridLayout(gridLayoutName, userId, GridLayout, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "SaveEMGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Same shape as the other two name-keyed Save handlers, forwarded to SaveExtGridLayout and
        /// stamped with that method name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_SaveExtGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string gridLayoutName = __Message.ReadAnsiString("gridLayoutName");
            string userId = __Message.ReadAnsiString("userId");
            string GridLayout = __Message.ReadAnsiString("GridLayout");
            bool __result;
            string errMsg;
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).SaveExtGridLayout(gridLayoutName, userId, GridLayout, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "SaveExtGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Keyed by an integer funId instead of a layout name. funId is read with ReadInt32, so the
        /// client must send a 32-bit signed integer, not a string; a funId of 12 reaches the
        /// service unchanged as 12.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_SaveFunIdDevGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string userId = __Message.ReadAnsiString("userId");
            string GridLayout = __Message.ReadAnsiString("GridLayout");
            bool __result;
            string errMsg;
            // Apart from the key, the call and its reply match SaveDevGridLayout: userId and
            // GridLayout are still ANSI strings and only Result and errMsg come back.
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).SaveFunIdDevGridLayout(funId, userId, GridLayout, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "SaveFunIdDevGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// funId-keyed counterpart of SaveEMGridLayout, with the same read order: funId, then
        /// userId, then GridLayout.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_SaveFunIdEMGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string userId = __Message.ReadAnsiString("userId");
            string GridLayout = __Message.ReadAnsiString("GridLayout");
            bool __result;
            string errMsg;
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).SaveFunIdEMGridLayout(funId, userId, GridLayout, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "SaveFunIdEMGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// funId-keyed counterpart of SaveExtGridLayout; the read order and reply fields are the
        /// same as the other funId Save handlers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_SaveFunIdExtGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string userId = __Message.ReadAnsiString("userId");
            string GridLayout = __Message.ReadAnsiString("GridLayout");
            bool __result;
            string errMsg;
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).SaveFunIdExtGridLayout(funId, userId, GridLayout, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "SaveFunIdExtGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Read counterpart of SaveDevGridLayout. It takes only gridLayoutName and userId, and the
        /// stored layout comes back through the dataXml out parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetDevGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string gridLayoutName = __Message.ReadAnsiString("gridLayoutName");
            string userId = __Message.ReadAnsiString("userId");
            bool __result;
            string dataXml;
            string errMsg;
            // C# requires the service method to assign both dataXml and errMsg before returning,
            // and whatever it assigns is written to the reply without checks.
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).GetDevGridLayout(gridLayoutName, userId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "GetDevGridLayout");
            __Message.WriteBoolean("Result", __result);
            // dataXml is written even when __result is false, so the client has to check Result
            // before it uses the layout text.
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Same inputs and reply fields (Result, dataXml, errMsg) as GetDevGridLayout, forwarded to
        /// GetEMGridLayout.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetEMGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string gridLayoutName = __Message.ReadAnsiString("gridLayoutName");
            string userId = __Message.ReadAnsiString("userId");
            bool __result;
            string dataXml;
            string errMsg;
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).GetEMGridLayout(gridLayoutName, userId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "GetEMGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Same inputs and reply fields as GetDevGridLayout, forwarded to GetExtGridLayout.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetExtGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string gridLayoutName = __Message.ReadAnsiString("gridLayoutName");
            string userId = __Message.ReadAnsiString("userId");
            bool __result;
            string dataXml;
            string errMsg;
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).GetExtGridLayout(gridLayoutName, userId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "GetExtGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// funId-keyed read: funId comes first as an Int32, then userId as an ANSI string, and the
        /// reply has the same three fields as the name-keyed Get handlers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetFunIdDevGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string userId = __Message.ReadAnsiString("userId");
            bool __result;
            string dataXml;
            string errMsg;
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).GetFunIdDevGridLayout(funId, userId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "GetFunIdDevGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// funId-keyed counterpart of GetEMGridLayout, with the same read order and reply fields as
        /// GetFunIdDevGridLayout.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetFunIdEMGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string userId = __Message.ReadAnsiString("userId");
            bool __result;
            string dataXml;
            string errMsg;
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).GetFunIdEMGridLayout(funId, userId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "GetFunIdEMGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// funId-keyed counterpart of GetExtGridLayout, with the same read order and reply fields
        /// as the other funId Get handlers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetFunIdExtGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string userId = __Message.ReadAnsiString("userId");
            bool __result;
            string dataXml;
            string errMsg;
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).GetFunIdExtGridLayout(funId, userId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "GetFunIdExtGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Unlike the funId handlers, this one reads userId first and the integer gnid second,
        /// matching GetCiteGridLayout's parameter order. Swapping these two reads would put them
        /// out of step with the order the client writes them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetCiteGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string userId = __Message.ReadAnsiString("userId");
            int gnid = __Message.ReadInt32("gnid");
            bool __result;
            string dataXml;
            string errMsg;
            // gnid goes to the service as read; a gnid of 7 arrives as the int 7, and the reply
            // again carries Result, dataXml and errMsg.
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).GetCiteGridLayout(userId, gnid, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "GetCiteGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads userId, gnid and GridLayout in that order, the same leading pair as
        /// GetCiteGridLayout. It returns only Result and errMsg, like the other Save handlers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_SaveCiteGridLayout(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string userId = __Message.ReadAnsiString("userId");
            int gnid = __Message.ReadInt32("gnid");
            string GridLayout = __Message.ReadAnsiString("GridLayout");
            bool __result;
            string errMsg;
            __result = ((global::MinoLix.GridLoayOutServer.IGridLoayOutServer)(__Instance)).SaveCiteGridLayout(userId, gnid, GridLayout, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "GridLoayOutServer", "GridLoayOutServer", "SaveCiteGridLayout");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }
    
    /// <summary>
    /// Supplies GridLoayOutServer objects to the RemObjects server and keeps no state of its own.
    /// </summary>
    [global::RemObjects.SDK.ActivatorAttribute()]
    public class GridLoayOutServer_Activator : global::RemObjects.SDK.Server.ServiceActivator {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GridLoayOutServer_Activator() {
        }
        
        /// <summary>
        /// Returns a new GridLoayOutServer on every call, so objects created here share no instance
        /// data. The Invoke_ handlers cast whatever instance they receive to IGridLoayOutServer, so
        /// if they are given these objects, GridLoayOutServer has to implement that interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override global::RemObjects.SDK.IROService CreateInstance() {
            return new GridLoayOutServer();
        }
    }
}
