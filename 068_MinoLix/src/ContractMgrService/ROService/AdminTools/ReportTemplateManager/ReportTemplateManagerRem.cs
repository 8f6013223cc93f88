/*
 * Client-side proxy and factory for a remote report-template service, built on RemObjects SDK
 * messaging. Each call follows the same order: initialize a request on the shared __Message naming
 * the interface and method, write any inputs, finalize, dispatch over __ClientChannel, read the
 * named reply fields back from the same message, then clear it. The message and channel are held
 * by the base Proxy and reused by every call on one instance. CoReportTemplateManagerRem hands out
 * the proxy typed as the service interface.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.ReportTemplateManager
{
    /// <summary>
    /// 报表模板管理服务的客户端代理
    /// </summary>
    public class ReportTemplateManagerRem_Proxy : RemObjects.SDK.Proxy, IReportTemplateManagerRem, IROService
    {
        public ReportTemplateManagerRem_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public ReportTemplateManagerRem_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public ReportTemplateManagerRem_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public ReportTemplateManagerRem_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Interface name the base Proxy uses for requests; it must match the name the server
        /// publishes.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "ReportTemplateManagerRem";
        }

        public virtual bool GetReportTemplateInfo(out string outXml, out string ErrMsg)
        {
            // No inputs are written for this call, so finalizing right after initialization sends
            // an empty request body.
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "ReportTemplateManagerRem", __GetActiveInterfaceName(), "GetReportTemplateInfo");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // Reply fields are read by name, so "Result", "outXml" and "ErrMsg" must match the
            // server's field names exactly.
            bool blnRet = __Message.ReadBoolean("Result");
            outXml = __Message.ReadAnsiString("outXml");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            // Clearing after reading lets the next call on this proxy start from an empty message.
            __Message.Clear();
            return blnRet;
        }

        public virtual bool DelReportTempInfoByID(string ID, out string ErrMsg)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "ReportTemplateManagerRem", __GetActiveInterfaceName(), "DelReportTempInfoByID");
            // The ID goes out as an ANSI string, so characters the ANSI encoding cannot represent
            // may not reach the server intact.
            __Message.WriteAnsiString("ID", ID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool blnRet = __Message.ReadBoolean("Result");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            __Message.Clear();
            return blnRet;
        }
    }

    /// <summary>
    /// Factory that returns the proxy through its interface type, so callers depend only on
    /// IReportTemplateManagerRem.
    /// </summary>
    public class CoReportTemplateManagerRem
    {
        public static IReportTemplateManagerRem Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new ReportTemplateManagerRem_Proxy(aMessage, aClientChannel);
        }

        public static IReportTemplateManagerRem Create(IRemoteService aRemoteService)
        {
            return new ReportTemplateManagerRem_Proxy(aRemoteService);
        }
    }
}
