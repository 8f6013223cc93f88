/*
 * Client-side proxy for the remote "BatchOperateServerService" in the RemObjects SDK. Each method
 * runs the same round trip on the shared message and channel inherited from Proxy. It initializes
 * a request named after the method, writes the arguments by name, finalizes and dispatches the
 * message, then reads "Result" and any out strings from the reply and clears the message. Because
 * every call reuses that single message object, one call must finish reading its reply before the
 * next call initializes it. CoBatchOperateServerService.Create builds instances from either a
 * message and channel pair or an IRemoteService.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.IntraMessaging;
namespace ContractMgrService.ROService.BatchOperServer
{
    /// <summary>
    /// BatchOperateServerService_Proxy.
    /// PascalName=BatchOperateServerService, 
    /// NamespaceName=ContractMgrService::ROService::BatchOperServer, 
    /// Parameters=None.
    /// </summary>
    public class BatchOperateServerService_Proxy : Proxy, IBatchOperateServerService, IROService
    {

        /// <summary>
        /// This constructor should usually not be used directly as it is advised to use the Create function on the class factory:
        /// <see cref="CoBatchOperateServerService.Create(IMessage, IClientChannel)"/>. The factory function might have parameters added in the future
        /// to support new functionality
        /// </summary>
        /// <param name="aMessage"></param>
        /// <param name="aClientChannel"></param>
        public BatchOperateServerService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        { }

        /// <summary>
        /// Creates a proxy that uses the given interface name instead of the default one.
        /// </summary>
        /// <param name="aMessage"></param>
        /// <param name="aClientChannel"></param>
        /// <param name="aOverrideInterfaceName"></param>
        public BatchOperateServerService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        { }

        /// <summary>
        /// This constructor should usually not be used directly as it is advised to use the Create function on the class factory:
        /// <see cref="CoBatchOperateServerService.Create(IRemoteService)"/>. The factory function might have parameters added in the future
        /// to support new functionality
        /// </summary>
        /// <param name="aRemoteService"></param>
        public BatchOperateServerService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        { }

        /// <summary>
        /// Creates a proxy that uses the given interface name instead of the default one.
        /// </summary>
        /// <param name="aRemoteService"></param>
        /// <param name="aOverrideInterfaceName"></param>
        public BatchOperateServerService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        { }

        /// <summary>
        /// Supplies the default interface name to the base Proxy. The request methods pass
        /// __GetActiveInterfaceName() instead, so a constructor given aOverrideInterfaceName can
        /// make requests go out under that name.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            // Matches the service name hard-coded in every InitializeRequestMessage call below, so
            // a rename has to change all of them together.
            return "BatchOperateServerService";
        }

        /// <summary>
        /// UpdateShareDataProxy
        /// </summary>
        public virtual bool UpdateShareData(string GUID, int funId, string sourceType, string sharePeopleID, string principalID, string tableName, string primaryValueList, out string errMsg)
        {
            // Resets the shared message into a request for the UpdateShareData operation. The
            // argument writes that follow must use the parameter names and order of the service
            // definition.
            __Message.InitializeRequestMessage(__ClientChannel, "BatchOperateServerService", __GetActiveInterfaceName(), "UpdateShareData");
            __Message.WriteAnsiString("GUID", GUID);
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("sourceType", sourceType);
            __Message.WriteAnsiString("sharePeopleID", sharePeopleID);
            __Message.WriteAnsiString("principalID", principalID);
            __Message.WriteAnsiString("tableName", tableName);
            // primaryValueList is sent as one ANSI string, so any list of keys travels already
            // joined into a single value.
            __Message.WriteAnsiString("primaryValueList", primaryValueList);
            __Message.FinalizeMessage();
            // Sends the request and waits for the reply, which is loaded back into the same
            // __Message object. That is why the reads below use __Message rather than a separate
            // response.
            __ClientChannel.Dispatch(__Message);
            // The reply is read in declared order: the boolean "Result" first, then each out
            // parameter.
            bool __result_Renamed = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Empties the shared message before returning, so the next call on this proxy starts
            // from a clean request.
            __Message.Clear();
            return __result_Renamed;
        }

        /// <summary>
        /// DeleteShareDataProxy
        /// </summary>
        public virtual bool DeleteShareData(string GUID, int funId, string tableName, string sharePeopleID, out string errMsg)
        {
            // DeleteShareData sends fewer fields than UpdateShareData: GUID, funId, tableName and
            // sharePeopleID, with no sourceType, principalID or key list.
            __Message.InitializeRequestMessage(__ClientChannel, "BatchOperateServerService", __GetActiveInterfaceName(), "DeleteShareData");
            __Message.WriteAnsiString("GUID", GUID);
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("sharePeopleID", sharePeopleID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result_Renamed = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result_Renamed;
        }

        /// <summary>
        /// GetEmployeesProxy
        /// </summary>
        public virtual bool GetEmployees(out string dataXml, out string errMsg)
        {
            // GetEmployees has no input arguments, so the request is finalized right after
            // initialization.
            __Message.InitializeRequestMessage(__ClientChannel, "BatchOperateServerService", __GetActiveInterfaceName(), "GetEmployees");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result_Renamed = __Message.ReadBoolean("Result");
            // dataXml carries the payload as a string. The caller checks the boolean result and
            // errMsg to know whether it holds usable data.
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result_Renamed;
        }

        /// <summary>
        /// UnAuditingProxy
        /// </summary>
        public virtual bool UnAuditing(string GUID, string tablName, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BatchOperateServerService", __GetActiveInterfaceName(), "UnAuditing");
            __Message.WriteAnsiString("GUID", GUID);
            // The wire name "tablName" is kept exactly as spelled, since parameters are matched by
            // this name.
            __Message.WriteAnsiString("tablName", tablName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result_Renamed = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result_Renamed;
        }

        /// <summary>
        /// HandOverProxy
        /// </summary>
        public virtual bool HandOver(string GUID, string tableName, string principalID, out string errMsg)
        {
            // HandOver sends the record GUID, the table and the target principalID, and gets back
            // only a success flag and errMsg.
            __Message.InitializeRequestMessage(__ClientChannel, "BatchOperateServerService", __GetActiveInterfaceName(), "HandOver");
            __Message.WriteAnsiString("GUID", GUID);
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("principalID", principalID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result_Renamed = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result_Renamed;
        }

        /// <summary>
        /// GetHandOverLogDSProxy
        /// </summary>
        public virtual bool GetHandOverLogDS(int FunCode, string JSR, System.DateTime bgTime, System.DateTime endTime, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BatchOperateServerService", __GetActiveInterfaceName(), "GetHandOverLogDS");
            __Message.WriteInt32("FunCode", FunCode);
            __Message.WriteAnsiString("JSR", JSR);
            // Both bounds of the time range are sent as DateTime values. How they are compared is
            // left to the server.
            __Message.WriteDateTime("bgTime", bgTime);
            __Message.WriteDateTime("endTime", endTime);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result_Renamed = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result_Renamed;
        }

        /// <summary>
        /// GetHandOverXmlProxy
        /// </summary>
        public virtual bool GetHandOverXml(int Id, out string dataXml, out string errMsg)
        {
            // Asks for the XML of a single entry by its integer Id, in the same way
            // GetHandOverLogDS returns a list as dataXml.
            __Message.InitializeRequestMessage(__ClientChannel, "BatchOperateServerService", __GetActiveInterfaceName(), "GetHandOverXml");
            __Message.WriteInt32("Id", Id);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result_Renamed = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result_Renamed;
        }

    }
}
