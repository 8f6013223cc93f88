/*
 * A client proxy for the remote "ButtonTileConfigService", built on RemObjects SDK. Each call
 * follows the same cycle on the proxy's message object: initialize a request, write any inputs,
 * finalize, dispatch over the client channel, read "Result" and then each out value, and clear.
 * The message is only reset by that final Clear. CoButtonTileConfigService is a factory that hands
 * the proxy back typed as IButtonTileConfigService, so callers depend only on the interface.
 */
namespace ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer
{
    using RemObjects.SDK;

    public class ButtonTileConfigService_Proxy : Proxy, IButtonTileConfigService, IROService
    {
        public ButtonTileConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public ButtonTileConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public ButtonTileConfigService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public ButtonTileConfigService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Returns the fixed service name. Each request passes this name and, separately, whatever
        /// __GetActiveInterfaceName yields, which is where the aOverrideInterfaceName constructor
        /// argument can come into play.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "ButtonTileConfigService";
        }

        /// <summary>
        /// Load sends no inputs. A false result still fills dataXml and errMsg from the reply, so
        /// callers should check errMsg when the result is false.
        /// </summary>
        public virtual bool Load(out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage((IChannel)this.__ClientChannel, "ButtonTileConfigService", this.__GetActiveInterfaceName(), "Load");
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            // Clearing after the reads leaves the shared message empty, ready for the next call
            // made through this proxy.
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Update sends the whole change set as one XML string. Only a success flag and an error
        /// message come back.
        /// </summary>
        public virtual bool Update(string updateXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage((IChannel)this.__ClientChannel, "ButtonTileConfigService", this.__GetActiveInterfaceName(), "Update");
            this.__Message.WriteAnsiString("updateXml", updateXml);
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends the requested page number. The reply carries that page's XML together with the
        /// total page count, so a caller can size its pager from a single call.
        /// </summary>
        public virtual bool LoadPagination(int currentPage, out int allPageCount, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage((IChannel)this.__ClientChannel, "ButtonTileConfigService", this.__GetActiveInterfaceName(), "LoadPagination");
            this.__Message.WriteInt32("currentPage", currentPage);
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            allPageCount = this.__Message.ReadInt32("allPageCount");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            this.__Message.Clear();
            return result;
        }
    }

    public class CoButtonTileConfigService
    {
        /// <summary>
        /// Both overloads build a ButtonTileConfigService_Proxy through the matching constructor
        /// and return it as the interface type.
        /// </summary>
        public static IButtonTileConfigService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new ButtonTileConfigService_Proxy(aMessage, aClientChannel);
        }

        public static IButtonTileConfigService Create(IRemoteService aRemoteService)
        {
            return new ButtonTileConfigService_Proxy(aRemoteService);
        }
    }
}
