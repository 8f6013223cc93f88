/*
 * Client-side proxy for the remote "EMSysRunServer" service over RemObjects SDK. Each of the three
 * calls uses the same message and channel in a fixed order: initialize a request naming the
 * service, interface and method; finalize it; dispatch it; read "Result" and then "ErrMsg" from
 * the reply; clear the message. CoEMSysRunServer only builds a proxy and returns it typed as the
 * interface.
 */
using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.EMSysRunServer
{
    public class  EMSysRunServer_Proxy : RemObjects.SDK.Proxy, IEMSysRunServer, RemObjects.SDK.IROService
    {
        public EMSysRunServer_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The override name replaces "EMSysRunServer" as the active interface name that later
        /// requests send.
        /// </summary>
        public EMSysRunServer_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, System.String aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public EMSysRunServer_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService)
        {
        }

        public EMSysRunServer_Proxy(RemObjects.SDK.IRemoteService aRemoteService, System.String aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName)
        {
        }

        #region IROService Members

        /// <summary>
        /// Default interface name, used when no override was passed to a constructor.
        /// </summary>
        protected override System.String __GetInterfaceName()
        {
            return "EMSysRunServer";
        }

        #endregion
        #region IEMSysRunServer Members

        public virtual int GetEMWFType(out string ErrMsg)
        {
            // The request carries no parameters, so finalizing right after initializing sends only
            // the method name.
            __Message.InitializeRequestMessage(__ClientChannel, "EMSysRunServer", __GetActiveInterfaceName(), "GetEMWFType");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            
            // Reply values are read by name after Dispatch returns, so they must be read before
            // Clear below discards them.
            int Result = __Message.ReadInt32("Result");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            // Clearing leaves the shared message empty for the next call on this proxy.
            __Message.Clear();
            return Result;
        }

        public virtual int GetWordCompareType(out string ErrMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "EMSysRunServer", __GetActiveInterfaceName(), "GetWordCompareType");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            
            int Result = __Message.ReadInt32("Result");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            __Message.Clear();
            return Result;
        }

        public virtual string GetContractApplicationEdition(out string ErrMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "EMSysRunServer", __GetActiveInterfaceName(), "GetContractApplicationEdition");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            
            string Result = __Message.ReadAnsiString("Result");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            __Message.Clear();
            return Result;
        }
        #endregion
    }

    /// <summary>
    /// Factory that hides the proxy type, so callers depend only on the interface.
    /// </summary>
    public class CoEMSysRunServer
    {
        public static IEMSysRunServer Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new EMSysRunServer_Proxy(aMessage, aClientChannel);
        }
        public static IEMSysRunServer Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new EMSysRunServer_Proxy(aRemoteService);
        }
    }

}
