/*
 * Defines the remote contract for work-supply operations and a client proxy that sends each call
 * to a RemObjects SDK server. Callers get an IWorkSupplyService from CoWorkSupplyService, which
 * wraps either an existing message and channel or a remote service in WorkSupplyService_Proxy.
 * Each proxy method fills the proxy's single message object with the call's arguments under the
 * library name WorkSupplyLibrary and dispatches it over the client channel. It then reads the
 * boolean Result and the out strings back from that same message and clears it. Every operation
 * reports success through its bool return value, with error text in errMsg and query results as an
 * XML string in dataXml.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace WorkSupplyNameSpace
{
    /// <summary>
    /// Extends IROService, so this is the contract that both the proxy below and the server side
    /// work against; every member returns a success flag and gives failure text through errMsg.
    /// </summary>
    [Export]
    public interface IWorkSupplyService : IROService
    {

        /// <summary>
        /// The proxy sends projectContent as UTF-8 and the other four text arguments as ANSI
        /// strings; auditFlag travels here as a string, unlike the bool auditFlag of AddWork.
        /// </summary>
        bool AddProject(string projectName, string projectContent, string explain, string person, string auditFlag, out  string errMsg);
        /// <summary>
        /// The proxy sends all four DateTime values exactly as given and does not check that
        /// startTime precedes endTime.
        /// </summary>
        bool AddWork(string workID, string personName, DateTime startTime, DateTime endTime, DateTime registerTime, DateTime updateTime, string publicPersonID, bool startFlag, bool auditFlag, string remark, out  string errMsg);
        /// <summary>
        /// Takes no input, so the request carries only the operation name.
        /// </summary>
        bool GetFunction(out string errMsg, out string dataXml);
        bool GetProject(string person, out  string errMsg, out  string dataXml);
        bool GetProjectID(int id, out  string errMsg, out  string dataXml);
        bool GetWork(string WorkID, out  string errMsg, out  string dataXml);
        bool GetWorkDetail(string WorkID, out  string errMsg, out  string dataXml);
        bool GetWorkDetailView(string WorkID, out  string errMsg, out  string dataXml);
        bool GetWorkDetailViewPerson(string person, out  string errMsg, out  string dataXml);
        /// <summary>
        /// viewType is sent as a 32-bit integer without any range check; what each value selects is
        /// decided by the service.
        /// </summary>
        bool GetWorkPerson(string userID, int viewType, out  string errMsg, out  string dataXml);
        bool GetWorkSupplyID(string supplyID, out  string errMsg, out  string dataXml);
        /// <summary>
        /// 获取工作时间
        /// </summary>
        /// <param name="userId">调阅人ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="errMsg">输出的错误信息</param>
        /// <param name="dataXml">输出的执行结果</param>
        /// <returns>执行标志</returns>
        bool GetWorkTime(string userId, DateTime startTime, DateTime endTime, out string errMsg, out string dataXml);
        bool GetZrPerson(out string errMsg, out string dataXml);

        /// <summary>
        /// 获取调阅重叠的时间
        /// </summary>
        /// <param name="gnid">用户所在单位GNID</param>
        /// <param name="proxyUserID">用户ID</param>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">调阅结束时间</param>
        /// <param name="errMsg">输出的错误信息</param>
        /// <param name="dataXml">输出的调阅工作时间</param>
        /// <returns>执行标志</returns>
        bool GetOverlapWorkSupply(int gnid, string proxyUserID, DateTime beginTime, DateTime endTime, out string errMsg, out string dataXml);
        /// <summary>
        /// 查询数据库中的此记录是否存在，存在返回为false不存在返回为true
        /// </summary>
        /// <param name="workID">工单号</param>
        /// <param name="functionID">调阅功能号</param>
        /// <param name="supplyID">调阅单号</param>
        /// <param name="errMsg">输出的错误信息</param>
        /// <param name="dataXml">输出的调阅工作细节执行结果</param>
        /// <returns>返回是否存在</returns>
        bool SelectExitsFun(string workID, string functionID, string supplyID, out string errMsg, out string dataXml);

        bool StartWorkSupply(string userID, string workID, out  string errMsg);
        bool UpdateWorkDetail(string workID, DateTime startTime, DateTime endTime, string publicPersonID, bool startFlag, bool auditFlag, string remark, string workDetailXml, out  string errMsg);
        bool UpdateWorkOverFlag(string workID, out  string errMsg);
        bool UpdateWorkPerson(string workID, string person, out  string errMsg);
        bool UpdateWorkSupplyFlag(string workID, string userID, out  string errMsg);
        /// <summary>
        /// 给调阅工作细节表附上委托人的ID和姓名
        /// </summary>
        /// <param name="workId">工单号</param>
        /// <param name="funID">调阅功能号</param>
        /// <param name="supplyPersonID">系统调阅人登记号</param>
        /// <param name="supplyPerson">系统调阅人姓名</param>
        /// <param name="messageMemo">委托备注</param>
        /// <param name="errMsg">输出的错误信息</param>
        bool UpdateWorkWeiTuo(string workId, int funID, string supplyPersonID, string supplyPerson, string messageMemo, out string errMsg);
        /// <summary>
        /// 删除工作细节
        /// </summary>
        /// <param name="workID">工单号</param>
        /// <param name="funID">调阅功能号</param>
        /// <param name="errMsg">输出参数，返回的错误信息</param>
        /// <returns>执行情况</returns>
        bool DeleteWorkDetail(string workID, int funID, out string errMsg);
        /// <summary>
        /// 新增加调阅工单细节
        /// </summary>
        /// <param name="workID">工单号</param>
        /// <param name="functionID">调阅功能号</param>
        /// <param name="functionName">调阅功能名称</param>
        /// <param name="supplyPersonID">被调阅人ID</param>
        /// <param name="supplyPersonName">被调阅人</param>
        /// <param name="supplyRecord">调阅结果</param>
        /// <param name="effectiveFlag">调阅结果标志</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>添加情况</returns>
        bool AddWorkDetail(string workID, string functionID, string functionName, string supplyPersonID, string supplyPersonName, string supplyRecord, string effectiveFlag, out  string errMsg);
    }

    /// <summary>
    /// Factory whose two overloads each build a new WorkSupplyService_Proxy and return it typed as
    /// the interface, so callers depend only on IWorkSupplyService.
    /// </summary>
    public class CoWorkSupplyService
    {
        /// <summary>
        /// Uses the supplied message and channel directly; the proxy then writes every request into
        /// this one message object, so it is reused for every call made through the returned proxy.
        /// </summary>
        public static IWorkSupplyService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new WorkSupplyService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Lets an IRemoteService supply the message and channel instead of passing them
        /// separately.
        /// </summary>
        public static IWorkSupplyService Create(IRemoteService aRemoteService)
        {
            return new WorkSupplyService_Proxy(aRemoteService);
        }

    }

    /// <summary>
    /// Implements the interface by serializing each call into the base Proxy's __Message and
    /// sending it over __ClientChannel. Operation and parameter names are written as strings, so
    /// they must match the server's WorkSupplyService definition for the call to be routed and
    /// decoded.
    /// </summary>
    public class WorkSupplyService_Proxy : Proxy, IWorkSupplyService
    {
        public WorkSupplyService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }
        /// <summary>
        /// The overloads taking aOverrideInterfaceName hand it to the base proxy, so requests can
        /// be addressed under a name other than the one __GetInterfaceName returns.
        /// </summary>
        public WorkSupplyService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }
        public WorkSupplyService_Proxy(IRemoteService aRemoteService) : base(aRemoteService) { }
        public WorkSupplyService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { }

        /// <summary>
        /// Default interface name for requests when no override name was given at construction.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "WorkSupplyService";
        }

        /// <summary>
        /// Each method keeps the same fixed order: initialize with library, interface and method
        /// name, write the inputs, finalize, dispatch, read Result and then the out values, and
        /// clear. The reads must come after Dispatch because the reply is read back from the same
        /// message object, and Clear empties it for the next call.
        /// </summary>
        public virtual bool AddProject(string projectName, string projectContent, string explain, string person, string auditFlag, out  string errMsg)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "AddProject");
            __Message.WriteAnsiString("projectName", projectName);
            // projectContent is the only AddProject field written as UTF-8; each field must be
            // read on the service side with the same encoding it is written with here.
            __Message.WriteUtf8String("projectContent", projectContent);
            __Message.WriteAnsiString("explain", explain);
            __Message.WriteAnsiString("person", person);
            __Message.WriteAnsiString("auditFlag", auditFlag);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clear is reached only when Dispatch and both reads succeed; an exception from any of
            // them propagates to the caller while the message still holds this call's data.
            __Message.Clear();
            return __result;
        }
        public virtual bool AddWork(string workID, string personName, DateTime startTime, DateTime endTime, DateTime registerTime, DateTime updateTime, string publicPersonID, bool startFlag, bool auditFlag, string remark, out  string errMsg)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "AddWork");
            __Message.WriteAnsiString("workID", workID);
            __Message.WriteAnsiString("personName", personName);
            __Message.WriteDateTime("startTime", startTime);
            __Message.WriteDateTime("endTime", endTime);
            __Message.WriteDateTime("registerTime", registerTime);
            __Message.WriteDateTime("updateTime", updateTime);
            __Message.WriteAnsiString("publicPersonID", publicPersonID);
            // The flags are sent as booleans, whereas AddProject sends its audit flag as a string.
            __Message.WriteBoolean("startFlag", startFlag);
            __Message.WriteBoolean("auditFlag", auditFlag);
            __Message.WriteAnsiString("remark", remark);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// All seven inputs are sent as ANSI strings, including functionID; DeleteWorkDetail and
        /// UpdateWorkWeiTuo instead send the function number as an Int32 named funID.
        /// </summary>
        public virtual bool AddWorkDetail(string workID, string functionID, string functionName, string supplyPersonID, string supplyPersonName, string supplyRecord, string effectiveFlag, out  string errMsg)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "AddWorkDetail");
            __Message.WriteAnsiString("workID", workID);
            __Message.WriteAnsiString("functionID", functionID);
            __Message.WriteAnsiString("functionName", functionName);
            __Message.WriteAnsiString("supplyPersonID", supplyPersonID);
            __Message.WriteAnsiString("supplyPersonName", supplyPersonName);
            __Message.WriteAnsiString("supplyRecord", supplyRecord);
            __Message.WriteAnsiString("effectiveFlag", effectiveFlag);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual bool DeleteWorkDetail(string workID, int funID, out string errMsg)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "DeleteWorkDetail");
            __Message.WriteAnsiString("workID", workID);
            __Message.WriteInt32("funID", funID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetFunction(out string errMsg, out string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetFunction");
            // With no inputs, finalizing right after initialization sends a request that carries
            // only the operation name, and the reply is read the same way as for the other
            // queries.
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetProject(string person, out  string errMsg, out  string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetProject");
            __Message.WriteAnsiString("person", person);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // dataXml is read as an ANSI string here, while most other queries read it as UTF-8;
            // the encoding read must match the one the service uses for this field.
            dataXml = __Message.ReadAnsiString("dataXml");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetProjectID(int id, out  string errMsg, out  string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetProjectID");
            __Message.WriteInt32("id", id);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// The parameter is written under the name WorkID with a capital W, as in GetWorkDetail and
        /// GetWorkDetailView, while the update methods use workID; each name must match the
        /// service's parameter name exactly.
        /// </summary>
        public virtual bool GetWork(string WorkID, out  string errMsg, out  string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWork");
            __Message.WriteAnsiString("WorkID", WorkID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetWorkDetail(string WorkID, out  string errMsg, out  string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkDetail");
            __Message.WriteAnsiString("WorkID", WorkID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetWorkDetailView(string WorkID, out  string errMsg, out  string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkDetailView");
            __Message.WriteAnsiString("WorkID", WorkID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetWorkDetailViewPerson(string person, out  string errMsg, out  string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkDetailViewPerson");
            __Message.WriteAnsiString("person", person);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }
        public virtual bool GetWorkPerson(string userID, int viewType, out  string errMsg, out  string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkPerson");
            __Message.WriteAnsiString("userID", userID);
            // viewType goes out as a 32-bit integer unchanged, so any int the caller passes,
            // including negative values, reaches the service.
            __Message.WriteInt32("viewType", viewType);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetWorkSupplyID(string supplyID, out  string errMsg, out  string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkSupplyID");
            __Message.WriteAnsiString("supplyID", supplyID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetWorkTime(string userId, DateTime startTime, DateTime endTime, out string errMsg, out string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkTime");
            // startTime and endTime are sent without an ordering check, so a window whose end is
            // earlier than its start reaches the service unchanged.
            __Message.WriteAnsiString("userId", userId);
            __Message.WriteDateTime("startTime", startTime);
            __Message.WriteDateTime("endTime", endTime);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetZrPerson(out string errMsg, out string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetZrPerson");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetOverlapWorkSupply(int gnid, string proxyUserID, DateTime beginTime, DateTime endTime, out string errMsg, out string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetOverlapWorkSupply");
            // gnid is written as an Int32 and the other inputs follow in signature order; as in
            // GetProject, the dataXml reply is read as ANSI rather than UTF-8.
            __Message.WriteInt32("gnid", gnid);
            __Message.WriteAnsiString("proxyUserID", proxyUserID);
            __Message.WriteDateTime("beginTime", beginTime);
            __Message.WriteDateTime("endTime", endTime);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadAnsiString("dataXml");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Returns the service's Result flag unchanged; the proxy adds no reading of its own to
        /// what true or false means for this lookup.
        /// </summary>
        public virtual bool SelectExitsFun(string workID, string functionID, string supplyID, out  string errMsg, out  string dataXml)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "SelectExitsFun");
            __Message.WriteAnsiString("workID", workID);
            __Message.WriteAnsiString("functionID", functionID);
            __Message.WriteAnsiString("supplyID", supplyID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends userID before workID; UpdateWorkSupplyFlag takes the same two values in the
        /// reverse order, so positional callers must follow each signature.
        /// </summary>
        public virtual bool StartWorkSupply(string userID, string workID, out  string errMsg)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "StartWorkSupply");
            __Message.WriteAnsiString("userID", userID);
            __Message.WriteAnsiString("workID", workID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Unlike AddWork, no personName, registerTime or updateTime is sent; the work header
        /// fields travel together with the detail rows packed in workDetailXml.
        /// </summary>
        public virtual bool UpdateWorkDetail(string workID, DateTime startTime, DateTime endTime, string publicPersonID, bool startFlag, bool auditFlag, string remark, string workDetailXml, out  string errMsg)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "UpdateWorkDetail");
            __Message.WriteAnsiString("workID", workID);
            __Message.WriteDateTime("startTime", startTime);
            __Message.WriteDateTime("endTime", endTime);
            __Message.WriteAnsiString("publicPersonID", publicPersonID);
            __Message.WriteBoolean("startFlag", startFlag);
            __Message.WriteBoolean("auditFlag", auditFlag);
            __Message.WriteAnsiString("remark", remark);
            // workDetailXml is the only UTF-8 input of this call; remark and publicPersonID go as
            // ANSI.
            __Message.WriteUtf8String("workDetailXml", workDetailXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends only the work ID; the reply carries no data beyond the success flag and errMsg.
        /// </summary>
        public virtual bool UpdateWorkOverFlag(string workID, out  string errMsg)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "UpdateWorkOverFlag");
            __Message.WriteAnsiString("workID", workID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Both values are sent as ANSI strings; the reply is only the success flag and errMsg.
        /// </summary>
        public virtual bool UpdateWorkPerson(string workID, string person, out  string errMsg)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "UpdateWorkPerson");
            __Message.WriteAnsiString("workID", workID);
            __Message.WriteAnsiString("person", person);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Takes workID before userID, the reverse of StartWorkSupply, although both are written by
        /// name on the wire.
        /// </summary>
        public virtual bool UpdateWorkSupplyFlag(string workID, string userID, out  string errMsg)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "UpdateWorkSupplyFlag");
            __Message.WriteAnsiString("workID", workID);
            __Message.WriteAnsiString("userID", userID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Writes the work number under the name workId, not workID as elsewhere, and funID as an
        /// Int32; because values are written by name, the service must expect these exact names.
        /// </summary>
        public virtual bool UpdateWorkWeiTuo(string workId, int funID, string supplyPersonID, string supplyPerson, string messageMemo, out string errMsg)
        {
            __Message.InitializeRequestMessage((IChannel)__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "UpdateWorkWeiTuo");
            __Message.WriteAnsiString("workId", workId);
            __Message.WriteInt32("funID", funID);
            __Message.WriteAnsiString("supplyPersonID", supplyPersonID);
            __Message.WriteAnsiString("supplyPerson", supplyPerson);
            __Message.WriteAnsiString("messageMemo", messageMemo);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    }
}
