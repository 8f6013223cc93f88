/*
 * Client proxy implementing the same IGlobalConfigService interface as the server class
 * GlobalConfigService. GetConfig asks for the whole configuration as one XML string, and
 * UpdateConfig sends six settings as separate typed values. Each method initializes the proxy's
 * shared message with the service and method names and writes its inputs. It then dispatches
 * synchronously, reads the Boolean Result and any out parameters, and clears the message.
 * CoGlobalConfigService gives callers the proxy through the interface only.
 */
using RemObjects.SDK;


namespace ContractMgrService.ROService.AdminTools.GlobalConfig
{
    #region 全局配置客户端代理
    /// <summary>
    /// 全局配置客户端代理
    /// </summary>
    public class GlobalConfigService_Proxy : RemObjects.SDK.Proxy, IGlobalConfigService
    {
        #region 构造函数
        public GlobalConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public GlobalConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public GlobalConfigService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public GlobalConfigService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }
        #endregion

        /// <summary>
        /// Default interface name; the constructors that take aOverrideInterfaceName let the base
        /// class send a different one.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "GlobalConfigService";
        }

        #region 获取全局配置
        /// <summary>
        /// 获取全局配置
        /// </summary>
        public virtual bool GetConfig(out string dataXml, out string errMsg)
        {
            // The message object is shared by all calls on this proxy, so one instance runs one
            // call at a time.
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "GlobalConfigService", this.__GetActiveInterfaceName(), "GetConfig");
            // GetConfig has no inputs, so the request carries only the routing names.
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }
        #endregion

        #region 更新全局配置
        /// <summary>
        /// 更新全局配置
        /// </summary>
        /// <param name="autoEditDutyPerson"></param>
        /// <param name="PageAccLog"></param>
        /// <param name="forceEdition"></param>
        /// <param name="forceRemindPeriod"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool UpdateConfig(string autoEditDutyPerson, string PageAccLog, string forceEdition, int forceRemindPeriod, int decimalDigit, string printPost, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "GlobalConfigService", this.__GetActiveInterfaceName(), "UpdateConfig");
            // The settings are written in declaration order: three strings, two 32-bit integers,
            // then printPost.
            message.WriteAnsiString("autoEditDutyPerson", autoEditDutyPerson);
            message.WriteAnsiString("PageAccLog", PageAccLog);
            message.WriteAnsiString("forceEdition", forceEdition);
            // forceRemindPeriod and decimalDigit go out as Int32 values; the proxy applies no
            // range check to either.
            message.WriteInt32("forceRemindPeriod", forceRemindPeriod);
            message.WriteInt32("decimalDigit", decimalDigit);
            message.WriteAnsiString("printPost", printPost);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            // Only Result and errMsg come back; the stored settings are not echoed in the reply.
            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            // Resets the shared message so the next call on this proxy starts empty.
            message.Clear();
            return result;
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// Factory that returns the proxy as IGlobalConfigService, built either from a message and
    /// channel or from an IRemoteService.
    /// </summary>
    public class CoGlobalConfigService
    {
        public static IGlobalConfigService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new GlobalConfigService_Proxy(aMessage, aClientChannel);
        }

        public static IGlobalConfigService Create(IRemoteService aRemoteService)
        {
            return new GlobalConfigService_Proxy(aRemoteService);
        }
    }
}
