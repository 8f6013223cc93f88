/*
 * Client-side proxy for the remote OtherService. Each call writes its arguments into the proxy's
 * message, sends the message over the client channel, and reads the reply fields back by name.
 */
namespace ContractMgrService.ROService.OtherServer
{
    using RemObjects.SDK;

    public class OtherService_Proxy : Proxy, IOtherService, IROService
    {
        public OtherService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        public OtherService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public OtherService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

        public OtherService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Name of the remote interface this proxy targets.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "OtherService";
        }

        /// <summary>
        /// The reply fields are read under the names the server writes: Result, dataXml, fileName
        /// and errMsg. Clearing the message afterwards leaves it empty for the next call through
        /// this proxy.
        /// </summary>
        public virtual bool SaveContractContent(string contractID, out string dataXml, out string fileName, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "OtherService", base.__GetActiveInterfaceName(), "SaveContractContent");
            base.__Message.WriteAnsiString("contractID", contractID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            fileName = base.__Message.ReadAnsiString("fileName");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }
    }
}
