/*
 * Server side of OtherService's remote call. Invoke_SaveContractContent reads the request, runs
 * SaveContractContent on the instance the activator creates, then writes the result and out values
 * back into the same message.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.OtherServer
{
    /// <summary>Reads the request of OtherService's methods, runs them, and writes the answer the proxy reads.</summary>
    [RemObjects.SDK.Server.InvokerAttribute()]
    public class OtherService_Invoker : Invoker
    {
        public static void Invoke_SaveContractContent(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // contractID is the only input; the name must match what the proxy writes.
            string contractID = __Message.ReadAnsiString("contractID");
            string dataXml;
            string fileName;
            string errMsg;
            // The instance must implement IOtherService, or the cast throws.
            bool __result = ((IOtherService)__Instance).SaveContractContent(contractID, out dataXml, out fileName, out errMsg);
            // Turns the message into the response, so every request value must be read before
            // this.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "OtherService", "OtherService", "SaveContractContent");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("fileName", fileName);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    /// <summary>Makes the OtherService instance a call runs on.</summary>
    [RemObjects.SDK.ActivatorAttribute()]
    public class OtherService_Activator : ServiceActivator
    {
        /// <summary>
        /// Each call to CreateInstance returns a new OtherService.
        /// </summary>
        public override IROService CreateInstance()
        {
            return new OtherService();
        }
    }
}
