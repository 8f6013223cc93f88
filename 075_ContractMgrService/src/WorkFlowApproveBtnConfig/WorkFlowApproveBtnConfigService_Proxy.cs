/*
 * Client proxy for the work-flow approval button configuration service. Each method writes its
 * arguments into the proxy's shared message under fixed field names, dispatches it over the client
 * channel, reads Result and any out strings from the reply, and clears the message. Requests name
 * the service "WorkFlowApproveBtnConfig", while the interface name defaults to
 * "WorkFlowApproveBtnConfigService". CoWorkFlowApproveBtnConfigService returns new proxies typed
 * as IWorkFlowApproveBtnConfigService.
 */
using System;

namespace WorkFlowApproveBtnConfig
{
    public class WorkFlowApproveBtnConfigService_Proxy : RemObjects.SDK.Proxy, IWorkFlowApproveBtnConfigService
    {
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowApproveBtnConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) :
                base(aMessage, aClientChannel)
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowApproveBtnConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) :
                base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowApproveBtnConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) :
                base(aRemoteService)
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowApproveBtnConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) :
                base(aRemoteService, aOverrideInterfaceName)
        {
        }
      
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName()
        {
            // Used as the active interface name unless a constructor passed aOverrideInterfaceName
            // to the base Proxy.
            return "WorkFlowApproveBtnConfigService";
        }

        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetWFAppBtnInfo(System.Int32 GNID, System.String userID, out System.String dataXml, out System.String errMsg)
        {
            // The operation name here must equal the server method name for the call to be routed.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowApproveBtnConfig", this.__GetActiveInterfaceName(), "GetWFAppBtnInfo");
            // GNID is written as Int32, so the server side must read it with the matching integer
            // reader; userID goes as ANSI.
            this.__Message.WriteInt32("GNID", GNID);
            this.__Message.WriteAnsiString("userID", userID);
            this.__Message.FinalizeMessage();
            // Dispatch sends the request and the reply replaces the message contents, so the reads
            // below come from the response.
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean __ret = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            // Clearing after the reads leaves the message ready for the next call. An exception in
            // Dispatch or a read skips this line.
            this.__Message.Clear();
            return __ret;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual System.Boolean InsertWFAppBtnInfo(System.String dataXml, out System.String errMsg)
        {
            // Sends the configuration XML as ANSI and gets back only Result and errMsg, with no
            // data payload.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowApproveBtnConfig", this.__GetActiveInterfaceName(), "InsertWFAppBtnInfo");
            this.__Message.WriteAnsiString("dataXml", dataXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean __ret = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __ret;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual System.Boolean DelWFAppBtnInfo(System.Int32 GNID, System.String userID, System.String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowApproveBtnConfig", this.__GetActiveInterfaceName(), "DelWFAppBtnInfo");
            this.__Message.WriteInt32("GNID", GNID);
            this.__Message.WriteAnsiString("userID", userID);
            // errMsg is an input here and is sent with the request. The reply is read only for
            // Result, so no error text comes back to the caller through this method.
            this.__Message.WriteAnsiString("errMsg", errMsg);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean __ret = this.__Message.ReadBoolean("Result");
            this.__Message.Clear();
            return __ret;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual System.Boolean GeConfigWFBtnShow(System.String GNType, System.String userID, out System.String dataXml, out System.String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowApproveBtnConfig", this.__GetActiveInterfaceName(), "GeConfigWFBtnShow");
            // GNType is sent as a string, not an integer like GNID in the other calls.
            this.__Message.WriteAnsiString("GNType", GNType);
            this.__Message.WriteAnsiString("userID", userID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean __ret = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __ret;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual System.Boolean SaveWFBtnConfigByFun(System.String userID, System.String dataXml, out System.String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowApproveBtnConfig", this.__GetActiveInterfaceName(), "SaveWFBtnConfigByFun");
            this.__Message.WriteAnsiString("userID", userID);
            // This is the only field in the class written with WriteUtf8String. The server's
            // reader for dataXml in this operation must use the same UTF-8 encoding for the text
            // to match.
            this.__Message.WriteUtf8String("dataXml", dataXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean __ret = this.__Message.ReadBoolean("Result");
            // Only errMsg is read back besides Result; the saved configuration is not returned.
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __ret;
        }   
    }

    /// <summary>
    /// Factory that hides the proxy type behind IWorkFlowApproveBtnConfigService. Each call builds
    /// a new proxy, so callers get separate message state per instance.
    /// </summary>
    public class CoWorkFlowApproveBtnConfigService
    {
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IWorkFlowApproveBtnConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new WorkFlowApproveBtnConfigService_Proxy(aMessage, aClientChannel);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IWorkFlowApproveBtnConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new WorkFlowApproveBtnConfigService_Proxy(aRemoteService);
        }
    }
}
