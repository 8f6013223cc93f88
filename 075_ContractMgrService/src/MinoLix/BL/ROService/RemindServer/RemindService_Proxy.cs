/*
 * Client-side proxy for the RemindService remote interface. Each call builds a request on the
 * proxy's single message object, sends it over the client channel, reads a Boolean Result with
 * dataXml and errMsg from the reply, then clears the message. CoRemindService provides factory
 * methods that return this proxy typed as IRemindService, so callers never depend on the concrete
 * class.
 */
using System;

namespace MinoLix.BL.ROService.RemindServer
{

    public class RemindService_Proxy : RemObjects.SDK.Proxy, IRemindService
    {
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemindService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) :
                base(aMessage, aClientChannel)
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemindService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) :
                base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemindService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) :
                base(aRemoteService)
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemindService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) :
                base(aRemoteService, aOverrideInterfaceName)
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName()
        {
            // Name of the remote interface this proxy targets. The constructors that take
            // aOverrideInterfaceName hand an alternative name to the base Proxy instead.
            return "RemindService";
        }

        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetWorkRemind(System.String userId, out System.String dataXml, out System.String errMsg)
        {
            // The request names the service "RemindService" and the operation "GetWorkRemind".
            // Both strings must match what the server registers, or the call cannot be routed.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "GetWorkRemind");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.FinalizeMessage();
            // Dispatch sends the request and leaves the reply in the same message, which is why
            // the reads follow directly with no separate response object.
            this.__ClientChannel.Dispatch(this.__Message);
            // The read names Result, dataXml and errMsg must match the names the server writes; a
            // mismatch makes the reply unreadable.
            System.Boolean __ret = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            // Clear empties the shared message so the next call starts fresh. If Dispatch or a
            // read throws, this line is skipped and the message keeps its contents.
            this.__Message.Clear();
            return __ret;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetNotifyRemind(System.String userId, out System.String dataXml, out System.String errMsg)
        {
            // This follows the same sequence as GetWorkRemind, with only the operation name
            // changed.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "RemindService", this.__GetActiveInterfaceName(), "GetNotifyRemind");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean __ret = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __ret;
        }
    }

    /// <summary>
    /// Factory that hides the proxy type behind IRemindService. Its two overloads mirror the
    /// message-and-channel constructor and the remote-service constructor.
    /// </summary>
    public class CoRemindService
    {
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IRemindService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new RemindService_Proxy(aMessage, aClientChannel);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IRemindService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new RemindService_Proxy(aRemoteService);
        }
    }
}
