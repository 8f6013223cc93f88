/*
 * Serves two remote calls, GetConfig and UpdateConfig, through RemObjects SDK. Each static invoker
 * reads named parameters from the request message, casts the service instance to
 * IFunModuleMulSearchDefFieldService and calls the matching method. It then writes the boolean
 * result and the out strings into a reply on the same message object. The activator supplies the
 * service objects that the invokers receive as __Instance.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.FunModuleMulSearchDefField
{
    /// <summary>
    /// 快速查询服务的调用器
    /// </summary>
    [RemObjects.SDK.Server.Invoker]
    public class FunModuleMulSearchDefFieldService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public FunModuleMulSearchDefFieldService_Invoker() :
            base()
        {
        }

        public static void Invoke_GetConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Parameters are read first, because InitializeResponseMessage later turns this same
            // message object into the reply.
            int funId = __Message.ReadInt32("funId");
            bool Result;
            string dataXml;
            string errMsg;
            Result = ((IFunModuleMulSearchDefFieldService)__Instance).GetConfig(funId, out dataXml, out errMsg);
            // The namespace, service and method names written here label the reply for the client.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunModuleMulSearchDefField", "FunModuleMulSearchDefFieldService", "GetConfig");
            __Message.WriteBoolean("Result", Result);
            // dataXml and errMsg are both written whatever Result is, so the client receives both
            // strings on success and on failure.
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        public static void Invoke_UpdateConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string searchFields = __Message.ReadAnsiString("searchFields");
            bool Result;
            string errMsg;
            // searchFields is passed to the service exactly as it was read from the message.
            Result = ((IFunModuleMulSearchDefFieldService)__Instance).UpdateConfig(funId, searchFields, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunModuleMulSearchDefField", "FunModuleMulSearchDefFieldService", "UpdateConfig");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// 快速查询服务的激活器
    /// </summary>
    [RemObjects.SDK.Activator]
    public class FunModuleMulSearchDefFieldService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public FunModuleMulSearchDefFieldService_Activator() :
            base()
        {
        }

        public override RemObjects.SDK.IROService CreateInstance()
        {
            // Each call returns a new service object, so the activator carries no state from one
            // instance to the next.
            return new FunModuleMulSearchDefFieldService();
        }
    }
}
