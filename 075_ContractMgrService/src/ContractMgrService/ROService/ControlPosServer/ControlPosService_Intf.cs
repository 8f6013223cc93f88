/*
 * Client-side proxy for a remote service that deletes and saves control positions and builds a
 * design form, plus a factory for it. Every call runs the same sequence on the shared __Message:
 * initialize with the service, interface and method names, write the arguments by name, finalize
 * and dispatch over __ClientChannel. It then reads Result and any out values and clears the
 * message. CreateDesignController takes the same parameter list as
 * DesignControls.CreateFormControls.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.ControlPosServer
{
    /* Client proxy for the ControlPosService service */
    public class ControlPosService_Proxy : Proxy, IControlPosService
    {
        public ControlPosService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// Passes an interface name override to the base Proxy.
        /// </summary>
        public ControlPosService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public ControlPosService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

        public ControlPosService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        protected override string __GetInterfaceName()
        {
            return "ControlPosService";
        }

        /// <summary>
        /// Sends only funId; the boolean Result and errMsg are the whole reply.
        /// </summary>
        public virtual bool DeleteControlPos(int funId, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ControlPosService", __GetActiveInterfaceName(), "DeleteControlPos");
            __Message.WriteInt32("funId", funId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends funId with the position data as one string; the reply carries Result and errMsg.
        /// </summary>
        public virtual bool SaveControlPos(int funId, string controlPosXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ControlPosService", __GetActiveInterfaceName(), "SaveControlPos");
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("controlPosXml", controlPosXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Writes the six inputs, with controlState as a boolean. It then reads Result followed by
        /// serializedFormControls and errMsg, each by the name the server must use.
        /// </summary>
        public virtual bool CreateDesignController(int emgnid, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ControlPosService", __GetActiveInterfaceName(), "CreateDesignController");
            __Message.WriteInt32("emgnid", emgnid);
            __Message.WriteAnsiString("language", language);
            __Message.WriteAnsiString("ieVersion", ieVersion);
            __Message.WriteAnsiString("createType", createType);
            __Message.WriteAnsiString("dataVindicateXml", dataVindicateXml);
            __Message.WriteBoolean("controlState", controlState);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            serializedFormControls = __Message.ReadAnsiString("serializedFormControls");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clears the message after all three reads so it is empty for the next call.
            __Message.Clear();
            return result;
        }
    }

    /* Factory methods that create a ControlPosService proxy, either from
       a message and a channel or from a remote service */
    public class CoControlPosService
    {
        /// <summary>
        /// Returns the proxy typed as IControlPosService, built from either a message and channel
        /// or a remote service.
        /// </summary>
        public static IControlPosService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new ControlPosService_Proxy(aMessage, aClientChannel);
        }

        public static IControlPosService Create(IRemoteService aRemoteService)
        {
            return new ControlPosService_Proxy(aRemoteService);
        }
    }
}
