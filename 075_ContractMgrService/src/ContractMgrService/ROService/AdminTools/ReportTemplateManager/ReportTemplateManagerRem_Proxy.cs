/*
 * Client-side proxy for the report template service: each method packs its arguments into a
 * RemObjects message the proxy reuses, sends it over the client channel, then reads the result and
 * out values back by name. CoReportTemplateManagerRem only builds these proxies, so callers get an
 * IReportTemplateManagerRem without naming the proxy class.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.ReportTemplateManager
{
    /// <summary>
    /// 报表费用模板管理客户端代理
    /// </summary>
    public class ReportTemplateManagerRem_Proxy : Proxy, IReportTemplateManagerRem, IROService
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

        protected override string __GetInterfaceName()
        {
            // Matches the Name in ReportTemplateManagerRem's Service attribute, the server service
            // this proxy calls.
            return "ReportTemplateManagerRem";
        }

        /// <summary>
        /// 获取报表模板列表数据
        /// </summary>
        /// <param name="outXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetReportTemplateInfo(out string outXml, out string errMsg)
        {
            // Steps run in a fixed order: initialize with service and method name, write inputs,
            // finalize, dispatch, then read outputs; this call has no inputs, so finalize follows
            // at once.
            __Message.InitializeRequestMessage(__ClientChannel, "ReportTemplateManagerRem", __GetActiveInterfaceName(), "GetReportTemplateInfo");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // Outputs are read by the same names the server's parameters use: Result for the
            // return value, then outXml and errMsg.
            bool result = __Message.ReadBoolean("Result");
            outXml = __Message.ReadAnsiString("outXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing resets the reused message, so the next request on this proxy starts empty.
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// 删除报表模板
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool DelReportTempInfoByID(string ID, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ReportTemplateManagerRem", __GetActiveInterfaceName(), "DelReportTempInfoByID");
            // Only the ID travels to the server; errMsg comes back with the result after dispatch.
            __Message.WriteAnsiString("ID", ID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
    }

    /// <summary>
    /// 报表费用模板管理代理创建
    /// </summary>
    public class CoReportTemplateManagerRem
    {
        public static IReportTemplateManagerRem Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            // Both factory overloads just wrap the matching proxy constructor and hand back the
            // interface.
            return new ReportTemplateManagerRem_Proxy(aMessage, aClientChannel);
        }

        public static IReportTemplateManagerRem Create(IRemoteService aRemoteService)
        {
            return new ReportTemplateManagerRem_Proxy(aRemoteService);
        }
    }
}
