/*
 * Server-side dispatch for the batch-operation service. Each static Invoke_ method reads its named
 * request parameters from the incoming message and casts the service instance to
 * IBatchOperateServerService. It then calls the matching method and turns the same message object
 * into the reply, which holds Result and then each out value. The activator builds a fresh
 * BatchOperateServerService on each CreateInstance call. That constructor creates its own
 * BatchOperateServer, and each service method forwards its arguments to it unchanged. The request
 * and the response share one message object, so all reads must finish before
 * InitializeResponseMessage is called.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.BatchOperServer
{
    /// <summary>
    /// 批量操作业务服务调用器
    /// </summary>
    [InvokerAttribute]
    public class BatchOperateServerService_Invoker : Invoker
    {
        /// <summary>
        /// Parameters are looked up by key, so "GUID", "funId" and the rest must match the names
        /// the calling client writes. funId travels as a 32-bit integer and every other input as an
        /// ANSI string.
        /// </summary>
        public static void Invoke_UpdateShareData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string GUID = __Message.ReadAnsiString("GUID");
            int funId = __Message.ReadInt32("funId");
            string sourceType = __Message.ReadAnsiString("sourceType");
            string sharePeopleID = __Message.ReadAnsiString("sharePeopleID");
            string principalID = __Message.ReadAnsiString("principalID");
            string tableName = __Message.ReadAnsiString("tableName");
            string primaryValueList = __Message.ReadAnsiString("primaryValueList");
            string errMsg;
            // errMsg is an out parameter, so C# requires the service call to assign it, and it can
            // then be written back with no check.
            bool result = ((IBatchOperateServerService)__Instance).UpdateShareData(GUID, funId, sourceType, sharePeopleID, principalID, tableName, primaryValueList, out errMsg);
            // The shared message is reinitialized here as the reply, tagged with the service,
            // interface and method names, so the request values must already be held in the locals
            // above.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchOperateServerService", "BatchOperateServerService", "UpdateShareData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            // roDefault requests ordinary reply handling with no extra response options.
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_DeleteShareData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string GUID = __Message.ReadAnsiString("GUID");
            int funId = __Message.ReadInt32("funId");
            string tableName = __Message.ReadAnsiString("tableName");
            string sharePeopleID = __Message.ReadAnsiString("sharePeopleID");
            string errMsg;
            bool result = ((IBatchOperateServerService)__Instance).DeleteShareData(GUID, funId, tableName, sharePeopleID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchOperateServerService", "BatchOperateServerService", "DeleteShareData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// GetEmployees takes no inputs, so nothing is read before the call. The reply carries
        /// dataXml and then errMsg after Result.
        /// </summary>
        public static void Invoke_GetEmployees(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string dataXml;
            string errMsg;
            bool result = ((IBatchOperateServerService)__Instance).GetEmployees(out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchOperateServerService", "BatchOperateServerService", "GetEmployees");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_UnAuditing(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string GUID = __Message.ReadAnsiString("GUID");
            // The key is spelled "tablName" here, and the caller must write the value under
            // exactly that name.
            string tablName = __Message.ReadAnsiString("tablName");
            string errMsg;
            bool result = ((IBatchOperateServerService)__Instance).UnAuditing(GUID, tablName, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchOperateServerService", "BatchOperateServerService", "UnAuditing");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_HandOver(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string GUID = __Message.ReadAnsiString("GUID");
            string tableName = __Message.ReadAnsiString("tableName");
            string principalID = __Message.ReadAnsiString("principalID");
            string errMsg;
            bool result = ((IBatchOperateServerService)__Instance).HandOver(GUID, tableName, principalID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchOperateServerService", "BatchOperateServerService", "HandOver");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetHandOverLogDS(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int FunCode = __Message.ReadInt32("FunCode");
            string JSR = __Message.ReadAnsiString("JSR");
            // Both time bounds arrive as DateTime values and are passed on as given. No check of
            // their order is made here.
            DateTime bgTime = __Message.ReadDateTime("bgTime");
            DateTime endTime = __Message.ReadDateTime("endTime");
            string dataXml;
            string errMsg;
            bool result = ((IBatchOperateServerService)__Instance).GetHandOverLogDS(FunCode, JSR, bgTime, endTime, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchOperateServerService", "BatchOperateServerService", "GetHandOverLogDS");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetHandOverXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // Id is the only input and is read as a 32-bit integer.
            int Id = __Message.ReadInt32("Id");
            string dataXml;
            string errMsg;
            bool result = ((IBatchOperateServerService)__Instance).GetHandOverXml(Id, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchOperateServerService", "BatchOperateServerService", "GetHandOverXml");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// 批量操作业务服务激活器
    /// </summary>
    [ActivatorAttribute]
    public class BatchOperateServerService_Activator : ServiceActivator
    {
        /// <summary>
        /// A new service object is returned on every call, so instances created here never share a
        /// BatchOperateServer.
        /// </summary>
        public override IROService CreateInstance()
        {
            return new BatchOperateServerService();
        }
    }
}
