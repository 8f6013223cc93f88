/*
 * Client-side RemObjects SDK proxy for the remote WorkFlowWatch service. Each public method turns
 * a call into one request on the inherited message, dispatches it over the client channel, and
 * reads the reply into its return value and out parameters. All calls share the single __Message
 * and __ClientChannel held by the base Proxy, so on one instance a call must finish before the
 * next starts. Replies carry a success flag plus XML strings and an error message.
 */
using RemObjects.SDK;

namespace Your.Namespaces.Goes.Here
{
    public class WorkFlowWatch_Proxy : Proxy, IWorkFlowWatch
    {
        public WorkFlowWatch_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// Passes aOverrideInterfaceName to the base Proxy. Each call still names the service
        /// "WorkFlowWatch" but sends __GetActiveInterfaceName() as the interface.
        /// </summary>
        public WorkFlowWatch_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Lets the base Proxy take its setup from an IRemoteService instead of from a separate
        /// message and channel.
        /// </summary>
        public WorkFlowWatch_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public WorkFlowWatch_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Default interface name for requests; the constructors taking aOverrideInterfaceName give
        /// the base Proxy an alternative.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "WorkFlowWatch";
        }

        /// <summary>
        /// 保存单据流程实例
        /// </summary>
        public virtual bool UpdateRunStatus(string xml, out string errMsg)
        {
            // The same sequence runs in every method here: initialize the request with the method
            // name, write inputs by name, finalize, dispatch to send and receive the reply, then
            // read the outputs.
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "UpdateRunStatus");
            __Message.WriteAnsiString("xml", xml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // Outputs are read in the same order in each method: Result first, then dataXml where
            // there is one, then errMsg; keep reads matching the service's reply.
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clear resets the shared message for the next call; if Dispatch or a read throws,
            // this line is skipped and the exception reaches the caller.
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// 流程已审批人
        /// </summary>
        public virtual bool GetApproveRecords(string xml, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "GetApproveRecords");
            __Message.WriteAnsiString("xml", xml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// 处理未审批人
        /// </summary>
        public virtual bool UpdateApproveUser(string xml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "UpdateApproveUser");
            __Message.WriteAnsiString("xml", xml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends no inputs: only the method name goes into the request, and the list comes back in
        /// dataXml.
        /// </summary>
        public virtual bool GetApproveModuleList(out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "GetApproveModuleList");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// 更新定时实体类
        /// </summary>
        public virtual bool UpdateTimeLimit(string xml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "UpdateTimeLimit");
            __Message.WriteAnsiString("xml", xml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// 获取待处理记录
        /// </summary>
        public virtual bool GetBindData(string field, string vlaue, string table, out string dataXml, out string errMsg)
        {
            // The three inputs are written under the names field, vlaue and table; these names are
            // part of the request, so renaming them here changes what the service receives.
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "GetBindData");
            __Message.WriteAnsiString("field", field);
            __Message.WriteAnsiString("vlaue", vlaue);
            __Message.WriteAnsiString("table", table);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetAppChangeApplication(string xml, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "GetAppChangeApplication");
            __Message.WriteAnsiString("xml", xml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Four strings go out in the order appChangeID, rejectSay, flowInstanceID, approveID; only
        /// a success flag and errMsg come back.
        /// </summary>
        public virtual bool RejectAppChange(string appChangeID, string rejectSay, string flowInstanceID, string approveID, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "RejectAppChange");
            __Message.WriteAnsiString("appChangeID", appChangeID);
            __Message.WriteAnsiString("rejectSay", rejectSay);
            __Message.WriteAnsiString("flowInstanceID", flowInstanceID);
            __Message.WriteAnsiString("approveID", approveID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

    }

}
