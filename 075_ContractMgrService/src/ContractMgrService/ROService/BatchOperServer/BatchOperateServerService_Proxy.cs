/*
 * Client proxy for the remote BatchOperateServerService, which covers changing and removing
 * sharers, listing employees, reversing an audit, changing the person in charge, and reading the
 * log of those changes. Every method takes the same steps on the proxy's single shared message: it
 * initializes the message with service and method names, writes the arguments in declared order,
 * finalizes, dispatches synchronously, reads Result and any out values, then clears the message.
 * Records are identified by plain strings such as GUID, tableName and primaryValueList, and the
 * proxy does not check them. CoBatchOperateServerService creates the proxy behind the
 * IBatchOperateServerService interface.
 */
using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.BatchOperServer
{
    /// <summary>
    /// 批量操作服务客户端代理
    /// </summary>
    public class BatchOperateServerService_Proxy : RemObjects.SDK.Proxy, IBatchOperateServerService
    {
        #region Constructor

        public BatchOperateServerService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public BatchOperateServerService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public BatchOperateServerService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public BatchOperateServerService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        #endregion

        /// <summary>
        /// Default interface name used for routing unless an override name was given to the
        /// constructor.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "BatchOperateServerService";
        }

        #region Public Method

        /// <summary>
        /// 更改共享者
        /// </summary>
        public virtual bool UpdateShareData(string GUID, int funId, string sourceType, string sharePeopleID, string principalID, string tableName, string primaryValueList, out string errMsg)
        {
            // All calls on this proxy share one message object, so one instance must not run two
            // calls at once.
            IMessage message = this.__Message;
            // The method-name string selects the remote operation and has to stay equal to the
            // server's method name.
            message.InitializeRequestMessage(this.__ClientChannel, "BatchOperateServerService", this.__GetActiveInterfaceName(), "UpdateShareData");
            // GUID, funId and the five strings after them are written in the signature's order,
            // each under its own wire name.
            message.WriteAnsiString("GUID", GUID);
            message.WriteInt32("funId", funId);
            message.WriteAnsiString("sourceType", sourceType);
            message.WriteAnsiString("sharePeopleID", sharePeopleID);
            message.WriteAnsiString("principalID", principalID);
            message.WriteAnsiString("tableName", tableName);
            // primaryValueList is sent as a single string; the proxy neither splits nor checks it.
            message.WriteAnsiString("primaryValueList", primaryValueList);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            // The outcome is only Result and errMsg; no updated data is returned to the caller.
            errMsg = message.ReadAnsiString("errMsg");
            // Clearing after the reads leaves the shared message empty for the next call.
            message.Clear();
            return result;
        }

        /// <summary>
        /// 删除共享者
        /// </summary>
        public virtual bool DeleteShareData(string GUID, int funId, string tableName, string sharePeopleID, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "BatchOperateServerService", this.__GetActiveInterfaceName(), "DeleteShareData");
            // Inputs go out in the order GUID, funId, tableName, sharePeopleID, which differs from
            // UpdateShareData, where sourceType and two IDs come before tableName.
            message.WriteAnsiString("GUID", GUID);
            message.WriteInt32("funId", funId);
            message.WriteAnsiString("tableName", tableName);
            message.WriteAnsiString("sharePeopleID", sharePeopleID);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// 获取员工
        /// </summary>
        public virtual bool GetEmployees(out string dataXml, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "BatchOperateServerService", this.__GetActiveInterfaceName(), "GetEmployees");
            // GetEmployees sends no arguments; the employee data comes back as XML in dataXml,
            // read after Result.
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// 反审核
        /// </summary>
        public virtual bool UnAuditing(string GUID, string tablName, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "BatchOperateServerService", this.__GetActiveInterfaceName(), "UnAuditing");
            // Only the GUID and tablName values are sent; Result and errMsg make up the whole
            // reply.
            message.WriteAnsiString("GUID", GUID);
            message.WriteAnsiString("tablName", tablName);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// 变更负责人
        /// </summary>
        public virtual bool HandOver(string GUID, string tableName, string principalID, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "BatchOperateServerService", this.__GetActiveInterfaceName(), "HandOver");
            // HandOver writes GUID, tableName and principalID in that order and gets back only
            // Result and errMsg.
            message.WriteAnsiString("GUID", GUID);
            message.WriteAnsiString("tableName", tableName);
            message.WriteAnsiString("principalID", principalID);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// 变更负责人操作日志
        /// </summary>
        public virtual bool GetHandOverLogDS(int FunCode, string JSR, DateTime bgTime, DateTime endTime, out string dataXml, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "BatchOperateServerService", this.__GetActiveInterfaceName(), "GetHandOverLogDS");
            // FunCode and JSR go out with the bgTime and endTime range as DateTime values; the
            // proxy does not check that bgTime is earlier than endTime.
            message.WriteInt32("FunCode", FunCode);
            message.WriteAnsiString("JSR", JSR);
            message.WriteDateTime("bgTime", bgTime);
            message.WriteDateTime("endTime", endTime);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            // The log rows arrive as XML in dataXml, read between Result and errMsg.
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        /// <summary>
        /// 获取变更负责人日志明细
        /// </summary>
        public virtual bool GetHandOverXml(int Id, out string dataXml, out string errMsg)
        {
            IMessage message = this.__Message;
            message.InitializeRequestMessage(this.__ClientChannel, "BatchOperateServerService", this.__GetActiveInterfaceName(), "GetHandOverXml");
            // A single Int32 Id selects the log entry whose detail comes back in dataXml.
            message.WriteInt32("Id", Id);
            message.FinalizeMessage();
            this.__ClientChannel.Dispatch(message);
            bool result = message.ReadBoolean("Result");
            dataXml = message.ReadAnsiString("dataXml");
            errMsg = message.ReadAnsiString("errMsg");
            message.Clear();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Factory returning the proxy as IBatchOperateServerService, from either a message and channel
    /// or an IRemoteService.
    /// </summary>
    public class CoBatchOperateServerService
    {
        public static IBatchOperateServerService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new BatchOperateServerService_Proxy(aMessage, aClientChannel);
        }

        public static IBatchOperateServerService Create(IRemoteService aRemoteService)
        {
            return new BatchOperateServerService_Proxy(aRemoteService);
        }
    }
}
