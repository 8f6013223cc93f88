/*
 * Dispatches remote calls for the control-position service. Each static Invoke method reads its
 * named arguments from the incoming message, calls the same-named method on the instance cast to
 * IControlPosService, and writes Result followed by any out values into the response. The
 * activator creates a new ControlPosService whenever the server asks for an instance. Argument
 * names and their order form the contract with calling clients.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.ControlPosServer
{
    [RemObjects.SDK.Server.InvokerAttribute()]
    public class ControlPosService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public ControlPosService_Invoker() : base()
        {
        }

        /// <summary>
        /// Takes only the function id; the response carries the success flag and errMsg.
        /// </summary>
        public static void Invoke_DeleteControlPos(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            bool __result;
            string errMsg;
            __result = ((IControlPosService)__Instance).DeleteControlPos(funId, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ControlPosService", "ControlPosService", "DeleteControlPos");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = (ResponseOptions)(0);
        }

        /// <summary>
        /// The position layout arrives as one XML string and is passed to the service unchanged.
        /// </summary>
        public static void Invoke_SaveControlPos(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string controlPosXml = __Message.ReadAnsiString("controlPosXml");
            bool __result;
            string errMsg;
            __result = ((IControlPosService)__Instance).SaveControlPos(funId, controlPosXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ControlPosService", "ControlPosService", "SaveControlPos");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = (ResponseOptions)(0);
        }

        /// <summary>
        /// Builds design controls from six inputs, read by name in the order listed; the output is
        /// a single serialized string returned alongside errMsg.
        /// </summary>
        public static void Invoke_CreateDesignController(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            int emgnid = __Message.ReadInt32("emgnid");
            string language = __Message.ReadAnsiString("language");
            string ieVersion = __Message.ReadAnsiString("ieVersion");
            string createType = __Message.ReadAnsiString("createType");
            string dataVindicateXml = __Message.ReadAnsiString("dataVindicateXml");
            // controlState is the only boolean input; the others are one int and four strings.
            bool controlState = __Message.ReadBoolean("controlState");
            bool __result;
            string serializedFormControls;
            string errMsg;
            // Both out values are written even when the call returns false, so a failing call
            // still sends its errMsg back.
            __result = ((IControlPosService)__Instance).CreateDesignController(emgnid, language, ieVersion, createType, dataVindicateXml, controlState, out serializedFormControls, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ControlPosService", "ControlPosService", "CreateDesignController");
            __Message.WriteBoolean("Result", __result);
            // The serialized form controls travel as an ANSI string, like every other string field
            // in these messages.
            __Message.WriteAnsiString("serializedFormControls", serializedFormControls);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = (ResponseOptions)(0);
        }
    }

    [RemObjects.SDK.ActivatorAttribute()]
    public class ControlPosService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public ControlPosService_Activator() : base()
        {
        }

        public override RemObjects.SDK.IROService CreateInstance()
        {
            // Each CreateInstance call gets its own ControlPosService object.
            return new ControlPosService();
        }
    }
}
