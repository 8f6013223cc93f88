/*
 * Client-side proxy for the remote ButtonTileConfigService. Each method packs its input arguments
 * into a RemObjects request and dispatches it synchronously over the client channel. It then reads
 * a Boolean Result and the out parameters back from the same message object. Load and Update
 * exchange title data as XML strings, and LoadPagination returns one page of button data together
 * with the total page count. Every call reuses the proxy's single message and clears it before
 * returning. CoButtonTileConfigService handles construction, so callers see only the interface.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer
{
    #region 属性界面配置
    /// <summary>
    /// 属性界面配置客户端代理
    /// </summary>
    public class ButtonTileConfigService_Proxy : RemObjects.SDK.Proxy, IButtonTileConfigService
    {
        #region 构造函数
        /// <summary>
        /// Builds the proxy on an explicit message and channel; the base class keeps both for every
        /// later call.
        /// </summary>
        public ButtonTileConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// Same as above, but the base class is also given aOverrideInterfaceName to use in place
        /// of the default name from __GetInterfaceName.
        /// </summary>
        public ButtonTileConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Builds the proxy from an IRemoteService, which supplies the message and channel to the
        /// base class.
        /// </summary>
        public ButtonTileConfigService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public ButtonTileConfigService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }
        #endregion

        /// <summary>
        /// Default interface name sent with each request; it has to equal the name the service is
        /// registered under on the server.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "ButtonTileConfigService";
        }

        #region 标题栏信息

        #region 加载标题栏信息

        /// <summary>
        /// 加载标题栏信息
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool Load(out string dataXml, out string errMsg)
        {
            // Every call uses the one message object held by this proxy, so calls on the same
            // instance must not overlap.
            IMessage message = this.__Message;
            // The service name and method name route the request; Load sends no arguments after
            // this.
            message.InitializeRequestMessage(this.__ClientChannel, "ButtonTileConfigService", this.__GetActiveInterfaceName(), "Load");
            message.FinalizeMessage();
            // Dispatch blocks until the server's reply has been read back into this same message.
            this.__ClientChannel.Dispatch(message);
            // Result is read first, then the out parameters, in the order the method declares
            // them.
            bool result = message.ReadBoolean("Result");
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            // Clearing resets the shared message, so the next call starts from an empty request.
            message.Clear();
            return result;
        }
        #endregion

        #region 更新标题

        /// <summary>
        /// 更新标题
        /// </summary>
        /// <param name="updateXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool Update(string updateXml, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "ButtonTileConfigService", this.__GetActiveInterfaceName(), "Update");
            // updateXml is passed through as an ANSI string; the proxy does no XML checking of its
            // own.
            message.WriteAnsiString("updateXml", updateXml);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }
        #endregion

        #endregion

        #region 按钮信息

        #region 分页加载
        /// <summary>
        /// 按钮信息分页加载
        /// </summary>
        /// <param name="currentPage"></param>
        /// <param name="allPageCount"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool LoadPagination(int currentPage, out int allPageCount, out string dataXml, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "ButtonTileConfigService", this.__GetActiveInterfaceName(), "LoadPagination");
            // Only the requested page number travels to the server; no page size is sent.
            message.WriteInt32("currentPage", currentPage);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            // allPageCount comes back with the page data, so the caller can tell how many pages it
            // may request.
            allPageCount = message.ReadInt32("allPageCount");
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }
        #endregion

        #endregion
    }
    #endregion

    /// <summary>
    /// Factory that returns the proxy typed as IButtonTileConfigService; it offers only the two
    /// constructors without an interface-name override.
    /// </summary>
    public class CoButtonTileConfigService
    {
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
