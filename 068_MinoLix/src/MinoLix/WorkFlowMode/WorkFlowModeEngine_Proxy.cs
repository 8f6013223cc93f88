/*
 * A client-side RemObjects SDK proxy for the remote EMWorkFlowMode interface in library
 * NewLibrary, with a CoEMWorkFlowMode factory that returns it as IEMWorkFlowMode. Its single call
 * sends a request with no inputs. It reads back a boolean result, the mode string and an error
 * message.
 */
using RemObjects.SDK;
using MinoLix.DataBaseClient;
using MinoLix.Service;

namespace MinoLix.WorkFlowMode
{
    public class EMWorkFlowMode_Proxy : RemObjects.SDK.Proxy, IEMWorkFlowMode, RemObjects.SDK.IROService
    {
        public EMWorkFlowMode_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }
        public EMWorkFlowMode_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }
        public EMWorkFlowMode_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }
        public EMWorkFlowMode_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }
        protected override string __GetInterfaceName()
        {
            return "EMWorkFlowMode";
        }

        #region IEMWorkFlowMode Members
        public virtual bool GetWorkFlowMode(out string WorkFlowMode, out string errMsg)
        {
            // The request carries only the library, interface and method names; finalizing right
            // after initializing sends no arguments.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "NewLibrary", this.__GetActiveInterfaceName(), "GetWorkFlowMode");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            // Result is read before the out values, following the order of the reply. The boolean
            // is held and returned only after the message is cleared.
            bool __ROR__Temp0000000a = this.__Message.ReadBoolean("Result");
            WorkFlowMode = this.__Message.ReadAnsiString("WorkFlowMode");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __ROR__Temp0000000a;
        }

        #endregion
    }

    public class CoEMWorkFlowMode
    {
        /// <summary>
        /// Each Create overload builds a proxy that uses the default interface name.
        /// </summary>
        public static IEMWorkFlowMode Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            IEMWorkFlowMode __ROR__Temp0000000b = new MinoLix.WorkFlowMode.EMWorkFlowMode_Proxy(aMessage, aClientChannel);
            return __ROR__Temp0000000b;
        }

        public static IEMWorkFlowMode Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            IEMWorkFlowMode __ROR__Temp0000000c = new MinoLix.WorkFlowMode.EMWorkFlowMode_Proxy(aRemoteService);
            return __ROR__Temp0000000c;
        }
    }
}
