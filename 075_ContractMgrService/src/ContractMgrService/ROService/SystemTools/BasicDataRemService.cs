/*
 * Client-side RemObjects SDK proxy for a per-user settings interface. Each call packs its
 * arguments into the proxy's message by name, sends it through the client channel, and unpacks the
 * reply from the same message. Every method follows the same steps: initialize the message with
 * the service name "IndividualityConfiguration", the active interface name and its own method
 * name; write the parameters; finalize; dispatch; read "Result" and any out values; then clear the
 * message. One message object is reused for all calls, so a call on a proxy must finish before the
 * next one starts. CoIndividualityConfigurationRem builds proxies and returns them typed only as
 * the interface.
 */
using ContractMgrService.ROService.Common;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.SystemTools
{
    /// <summary>
    /// The SDK Proxy base supplies the message and channel handling. This class adds only the
    /// wire-level method and parameter names, and these must match the names the server reads and
    /// writes.
    /// </summary>
    public class IndividualityConfigurationRem_Proxy : Proxy, IIndividualityConfigurationRem, IROService
    {
        public IndividualityConfigurationRem_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The override name is handed to the base, so the interface name sent with each request
        /// can differ from the default returned by __GetInterfaceName.
        /// </summary>
        public IndividualityConfigurationRem_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public IndividualityConfigurationRem_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

        public IndividualityConfigurationRem_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// This is the default interface name used when no override was given. It differs from the
        /// "IndividualityConfiguration" service name passed to InitializeRequestMessage.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "IndividualityConfigurationRem";
        }

        /// <summary>
        /// 获取个性化设置信息
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="outXml">输出的个性化设置数据字符串</param>
        /// <param name="errMsg">操作中的异常.</param>
        /// <returns>成功返回 <code>true</code> 失败返回<code>false</code>.</returns>
        public virtual bool GetIndividualityConfiguration(string userId, out string outXml, out string errMsg)
        {
            // Initialization has to come before any write. The service name, interface name and
            // method name string together select the server method.
            this.__Message.InitializeRequestMessage((IChannel) this.__ClientChannel, "IndividualityConfiguration", this.__GetActiveInterfaceName(), "GetIndividualityConfiguration");
            // "userId" is the key the server reads this value by, so renaming the string on only
            // one side breaks the pairing.
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.FinalizeMessage();
            // Dispatch sends the finalized request and loads the reply back into the same message
            // object, so the reads below see the server's response.
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            // outXml is handed back exactly as received, as a string. Any parsing is left to the
            // caller.
            outXml = this.__Message.ReadAnsiString("outXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            // Clearing after the reads lets the next call on this proxy start from an empty
            // message.
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// 更新个性化设置
        /// </summary>
        ///<param name="userId">用户ID</param>
        /// <param name="defaultSearchPageSize">默认搜索页数</param>
        /// <param name="defaultWorkRemindPeriod">工作提醒时间</param>
        /// <param name="defaultLanguage">默认显示语言</param>
        /// <param name="DisplaySaveAndAdd">显示窗体 保存新建按钮</param>
        /// <param name="DisplaySaveAndClose">显示窗体 保存关闭按钮</param>
        /// <param name="DefaultAssociatePanelOpen">默认展开表单关联业务情况</param>
        /// <param name="DefaultSearchTreePanelOpen">双击模块默认展开搜索树</param>
        /// <param name="DetailGridEditMode">明细Grid编辑方式</param>
        /// <param name="errMsg">操作过程发生的异常.</param>
        /// <returns>成功返回 <code>true</code> 失败返回<code>false</code>.</returns>
        public virtual bool UpdateIndividualityConfiguration(string userId
            ,string defaultSearchPageSize
            ,string defaultWorkRemindPeriod
            ,string defaultLanguage
            ,bool DisplaySaveAndAdd
            ,bool DisplaySaveAndClose
            ,bool DefaultAssociatePanelOpen
            ,bool DefaultSearchTreePanelOpen
            ,string DetailGridEditMode
            , out string errMsg)
        {
            // This is the same round trip as GetIndividualityConfiguration, but only errMsg comes
            // back. The four flags travel as booleans. The page size, remind period, language and
            // grid edit mode travel as strings, so any numeric checks are left to the receiver.
            this.__Message.InitializeRequestMessage((IChannel) this.__ClientChannel, "IndividualityConfiguration", this.__GetActiveInterfaceName(), "UpdateIndividualityConfiguration");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.WriteAnsiString("defaultSearchPageSize", defaultSearchPageSize);
            this.__Message.WriteAnsiString("defaultWorkRemindPeriod", defaultWorkRemindPeriod);
            this.__Message.WriteAnsiString("defaultLanguage", defaultLanguage);
            this.__Message.WriteBoolean("DisplaySaveAndAdd", DisplaySaveAndAdd);
            this.__Message.WriteBoolean("DisplaySaveAndClose", DisplaySaveAndClose);
            this.__Message.WriteBoolean("DefaultAssociatePanelOpen", DefaultAssociatePanelOpen);
            this.__Message.WriteBoolean("DefaultSearchTreePanelOpen", DefaultSearchTreePanelOpen);

            // DetailGridEditMode is written last, after the booleans. The insert method writes the
            // same names in the same order.
            this.__Message.WriteAnsiString("DetailGridEditMode", DetailGridEditMode);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }


        /// <summary>
        /// 更新个性化设置
        /// </summary>
        ///<param name="userId">用户ID</param>
        /// <param name="defaultSearchPageSize">默认搜索页数</param>
        /// <param name="defaultWorkRemindPeriod">工作提醒时间</param>
        /// <param name="defaultLanguage">默认显示语言</param>
        /// <param name="DisplaySaveAndAdd">显示窗体 保存新建按钮</param>
        /// <param name="DisplaySaveAndClose">显示窗体 保存关闭按钮</param>
        /// <param name="DefaultAssociatePanelOpen">默认展开表单关联业务情况</param>
        /// <param name="DefaultSearchTreePanelOpen">双击模块默认展开搜索树</param>
        /// <param name="DetailGridEditMode">明细Grid编辑方式</param>
        /// <param name="errMsg">操作过程发生的异常.</param>
        /// <returns>成功返回 <code>true</code> 失败返回<code>false</code>.</returns>
        public virtual bool InsertIndividualityConfiguration(string userId
            ,string defaultSearchPageSize
            ,string defaultWorkRemindPeriod
            ,string defaultLanguage
            ,bool DisplaySaveAndAdd
            ,bool DisplaySaveAndClose
            ,bool DefaultAssociatePanelOpen
            ,bool DefaultSearchTreePanelOpen
            ,string DetailGridEditMode
            , out string errMsg)
        {
            // The payload is identical to UpdateIndividualityConfiguration. Only the method name
            // string differs, so it alone decides which server method runs.
            this.__Message.InitializeRequestMessage((IChannel) this.__ClientChannel, "IndividualityConfiguration", this.__GetActiveInterfaceName(), "InsertIndividualityConfiguration");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.WriteAnsiString("defaultSearchPageSize", defaultSearchPageSize);
            this.__Message.WriteAnsiString("defaultWorkRemindPeriod", defaultWorkRemindPeriod);
            this.__Message.WriteAnsiString("defaultLanguage", defaultLanguage);
            this.__Message.WriteBoolean("DisplaySaveAndAdd", DisplaySaveAndAdd);
            this.__Message.WriteBoolean("DisplaySaveAndClose", DisplaySaveAndClose);
            this.__Message.WriteBoolean("DefaultAssociatePanelOpen", DefaultAssociatePanelOpen);
            this.__Message.WriteBoolean("DefaultSearchTreePanelOpen", DefaultSearchTreePanelOpen);

            this.__Message.WriteAnsiString("DetailGridEditMode", DetailGridEditMode);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
    }


    /// <summary>
    /// These factories mirror two of the proxy constructors. Neither takes an override interface
    /// name, so proxies created here use the default interface name.
    /// </summary>
    public class CoIndividualityConfigurationRem
    {
        public static IIndividualityConfigurationRem Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new IndividualityConfigurationRem_Proxy(aMessage, aClientChannel);
        }

        public static IIndividualityConfigurationRem Create(IRemoteService aRemoteService)
        {
            return new IndividualityConfigurationRem_Proxy(aRemoteService);
        }
    }
}
