/*
 * A client proxy for the remote AdvanceSearchService, built on RemObjects SDK, plus a factory that
 * returns it as IAdvanceSearchService. Each call writes its arguments into the proxy's __Message
 * by name, finalizes the message, dispatches it on __ClientChannel, then reads "Result" and any
 * out values before clearing the message. Every call reuses that one __Message, so calls on one
 * proxy instance must not overlap. Argument and result names must match the server side exactly,
 * because values are looked up by name.
 */
namespace MinoLix.BL.ROService.AdvanceSearchServer
{
    using System;
    using RemObjects.SDK;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// 高级查询方案服务代理类
    /// </summary>    
    public class AdvanceSearchService_Proxy : RemObjects.SDK.Proxy, IAdvanceSearchService, RemObjects.SDK.IROService
    {
        /// <summary>
        /// The constructors pass their arguments straight to the base Proxy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdvanceSearchService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel)
        {
        }
        
        /// <summary>
        /// The extra interface name is handed to the base Proxy along with the message and channel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdvanceSearchService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, System.String aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }
        
        /// <summary>
        /// This overload builds the proxy from an IRemoteService instead of an explicit message and
        /// channel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdvanceSearchService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdvanceSearchService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, System.String aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName)
        {
        }
        
        /// <summary>
        /// The service name is fixed here; it is also written literally in each request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override System.String __GetInterfaceName()
        {
            // This string must match the service name registered on the server.
            return "AdvanceSearchService";
        }
        
        /// <summary>
        /// Strings go on the wire as ANSI strings, and isOpen goes as a Boolean. There are nine
        /// inputs in all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean Add(System.String code, System.String userId, System.String methodName, System.String description, System.String searchCondition, System.String orderSetting, System.Boolean isOpen, System.String tableName, System.String chkcommonUse, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "AdvanceSearchService", __GetActiveInterfaceName(), "Add");
            __Message.WriteAnsiString("code", code);
            __Message.WriteAnsiString("userId", userId);
            __Message.WriteAnsiString("methodName", methodName);
            __Message.WriteAnsiString("description", description);
            __Message.WriteAnsiString("searchCondition", searchCondition);
            __Message.WriteAnsiString("orderSetting", orderSetting);
            __Message.WriteBoolean("isOpen", isOpen);
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("chkcommonUse", chkcommonUse);
            // The message is finalized after all arguments are written and before Dispatch.
            __Message.FinalizeMessage();
            // The reads below rely on the response already being in __Message when Dispatch
            // returns.
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result;
            __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing after the reads leaves __Message empty for the next call on this proxy.
            __Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Only the code is sent; the result and errMsg come back in the same way as in Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean Del(System.String code, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "AdvanceSearchService", __GetActiveInterfaceName(), "Del");
            __Message.WriteAnsiString("code", code);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result;
            __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Update sends five of Add's fields; userId, searchCondition, orderSetting and tableName
        /// are not among them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean Update(System.String code, System.String methodName, System.String description, System.Boolean isOpen, System.String chkcommonUse, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "AdvanceSearchService", __GetActiveInterfaceName(), "Update");
            __Message.WriteAnsiString("code", code);
            __Message.WriteAnsiString("methodName", methodName);
            __Message.WriteAnsiString("description", description);
            __Message.WriteBoolean("isOpen", isOpen);
            __Message.WriteAnsiString("chkcommonUse", chkcommonUse);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result;
            __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// The returned data arrives as an XML string in dataXml, next to Result and errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetDetailMethod(System.String code, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "AdvanceSearchService", __GetActiveInterfaceName(), "GetDetailMethod");
            __Message.WriteAnsiString("code", code);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result;
            __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// This call sends the code together with methodName and isOpen, and returns dataXml and
        /// errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetDetailOpenMethod(System.String code, System.String methodName, System.Boolean isOpen, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "AdvanceSearchService", __GetActiveInterfaceName(), "GetDetailOpenMethod");
            __Message.WriteAnsiString("code", code);
            __Message.WriteAnsiString("methodName", methodName);
            __Message.WriteBoolean("isOpen", isOpen);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result;
            __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// The lookup is keyed by userId and tableName rather than by code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetExistMethod(System.String userId, System.String tableName, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "AdvanceSearchService", __GetActiveInterfaceName(), "GetExistMethod");
            __Message.WriteAnsiString("userId", userId);
            __Message.WriteAnsiString("tableName", tableName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result;
            __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// This call takes only the code and returns dataXml and errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetSchemeNameAndFlag(System.String code, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "AdvanceSearchService", __GetActiveInterfaceName(), "GetSchemeNameAndFlag");
            __Message.WriteAnsiString("code", code);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result;
            __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    }
    
    /// <summary>
    /// A factory that hides the concrete proxy type behind IAdvanceSearchService.
    /// </summary>
    public class CoAdvanceSearchService
    {
        /// <summary>
        /// This creates a proxy over an explicit message and client channel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IAdvanceSearchService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new AdvanceSearchService_Proxy(aMessage, aClientChannel);
        }
        
        /// <summary>
        /// This creates a proxy from an existing IRemoteService.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IAdvanceSearchService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new AdvanceSearchService_Proxy(aRemoteService);
        }
    }
}
