/*
 * Client-side proxy for a remote reminder service built on the RemObjects SDK. Each call on
 * RemindService_Proxy runs the same sequence on the proxy's one message object. It initializes a
 * request naming the service, the active interface and the method, writes the inputs by name,
 * finalizes, and dispatches over the client channel. It then reads Result and any out values and
 * clears the message for the next call. CoRemindService only wraps two of the proxy constructors,
 * so callers get the IRemindService interface instead of the concrete type.
 */
namespace MinoLix.BL.ROService.RemindServer {
    using RemObjects.SDK;
    
    
    /// <summary>
    /// Holds no fields of its own; every call works through the base class's __Message and
    /// __ClientChannel, so all calls on one instance share that message object.
    /// </summary>
    public class RemindService_Proxy : RemObjects.SDK.Proxy, IRemindService, RemObjects.SDK.IROService {
        
        /// <summary>
        /// Takes the message and channel directly and gives no interface-name override.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemindService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }
        
        /// <summary>
        /// Same as above, plus an override interface name handed to the base class; each request
        /// sends the base's active interface name next to the fixed service name RemindService.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemindService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }
        
        /// <summary>
        /// Passes a single IRemoteService to the base class instead of a separate message and
        /// channel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemindService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }
        
        /// <summary>
        /// IRemoteService form with an override interface name passed on to the base class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemindService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }
        
        /// <summary>
        /// Tells the base class which interface this proxy stands for; the value matches the
        /// service name written into every request below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName() {
            return "RemindService";
        }
        
        /// <summary>
        /// Sends userId as an ANSI string and returns the server's Result flag; dataXml and errMsg
        /// are read after Result, and Clear empties the shared message so the next call starts from
        /// an empty request.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetRemindData(string userId, out string dataXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "GetRemindData");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// The only call here with no input parameter: the request carries just the method name,
        /// and the reply gives Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetEMSynthesisRemind(out string dataXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "GetEMSynthesisRemind");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Same request and reply shape as GetRemindData; only the method name sent to the server
        /// differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetRemindRegisterData(string userId, out string dataXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "GetRemindRegisterData");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Keyed by code instead of userId; reply values are read in the order Result, dataXml,
        /// errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetRemindInfo(string code, out string dataXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "GetRemindInfo");
            this.__Message.WriteAnsiString("code", code);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Sends code and reads back only Result and errMsg; no data XML comes back from this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool DelRemindInfo(string code, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "DelRemindInfo");
            this.__Message.WriteAnsiString("code", code);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Same shape as GetRemindData, under the method name GetWorkRemind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetWorkRemind(string userId, out string dataXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "GetWorkRemind");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Same shape as GetRemindData, under the method name GetNotifyRemind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetNotifyRemind(string userId, out string dataXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "GetNotifyRemind");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Writes twelve ANSI string fields and one Int32 (funId) in the declared parameter order;
        /// errMsg here is an input written into the request, and Result is the only value read
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool AddRemind(string remindSubject, string sourceId, int funId, string remindIds, string principal, string content, string remindType, string deleteManually, string mail, string message, string mailSended, string messageSended, string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "AddRemind");
            this.__Message.WriteAnsiString("remindSubject", remindSubject);
            this.__Message.WriteAnsiString("sourceId", sourceId);
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("remindIds", remindIds);
            this.__Message.WriteAnsiString("principal", principal);
            this.__Message.WriteAnsiString("content", content);
            this.__Message.WriteAnsiString("remindType", remindType);
            this.__Message.WriteAnsiString("deleteManually", deleteManually);
            this.__Message.WriteAnsiString("mail", mail);
            this.__Message.WriteAnsiString("message", message);
            this.__Message.WriteAnsiString("mailSended", mailSended);
            this.__Message.WriteAnsiString("messageSended", messageSended);
            this.__Message.WriteAnsiString("errMsg", errMsg);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// funId goes out as an Int32 and sourceId, remindIds and remindType as ANSI strings;
        /// errMsg is the only out value besides Result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool RemoveRemind(int funId, string sourceId, string remindIds, string remindType, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "RemoveRemind");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("sourceId", sourceId);
            this.__Message.WriteAnsiString("remindIds", remindIds);
            this.__Message.WriteAnsiString("remindType", remindType);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Paged read: userId, iReader and currentPage go out, and after Result the reply gives
        /// pageCount as an Int32, then dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetRemindInfoByPageIndex(string userId, int iReader, int currentPage, out int pageCount, out string dataXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "GetRemindInfoByPageIndex");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.WriteInt32("iReader", iReader);
            this.__Message.WriteInt32("currentPage", currentPage);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            pageCount = this.__Message.ReadInt32("pageCount");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
    }
    
    /// <summary>
    /// Static factory for the proxy; the public parameterless constructor lets instances be
    /// created, but they hold nothing.
    /// </summary>
    public class CoRemindService {
        
        /// <summary>
        /// Returns the proxy typed as IRemindService, built with the message-and-channel
        /// constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IRemindService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            return new RemindService_Proxy(aMessage, aClientChannel);
        }
        
        /// <summary>
        /// Same, built from an IRemoteService; neither factory reaches the constructors that take
        /// an interface-name override.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IRemindService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            return new RemindService_Proxy(aRemoteService);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CoRemindService() {
        }
    }
}
