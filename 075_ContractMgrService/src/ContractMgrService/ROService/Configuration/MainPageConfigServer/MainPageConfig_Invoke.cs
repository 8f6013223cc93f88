/*
 * Connects the remoting layer to the main-page configuration service. The invoker reads each
 * request's arguments by name, calls the matching method on the instance cast to
 * IMainPageConfigService, and writes Result and the out values back under fixed names. The
 * activator supplies a new MainPageConfigService for each CreateInstance call. Field names and
 * order must match what the client writes and reads.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.Configuration.MainPageConfigServer
{
    [RemObjects.SDK.Server.InvokerAttribute()]
    public class MainPageConfigService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public MainPageConfigService_Invoker() : base()
        {
        }

        public static void Invoke_GetSchema(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            string tableName = __Message.ReadAnsiString("tableName");
            bool __result;
            string dataXml;
            string errMsg;
            // The cast throws InvalidCastException if the instance does not implement
            // IMainPageConfigService.
            __result = ((IMainPageConfigService)__Instance).GetSchema(tableName, out dataXml, out errMsg);
            // Every Write call sits between InitializeResponseMessage and FinalizeMessage, and the
            // response is tagged with the service and method name.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "MainPageConfigService", "MainPageConfigService", "GetSchema");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = (ResponseOptions)(0);
        }

        public static void Invoke_Update(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string language = __Message.ReadAnsiString("language");
            string dataXml = __Message.ReadAnsiString("dataXml");
            bool __result;
            string errMsg;
            // Update returns no dataXml, so only Result and errMsg go into the response.
            __result = ((IMainPageConfigService)__Instance).Update(funId, language, dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "MainPageConfigService", "MainPageConfigService", "Update");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = (ResponseOptions)(0);
        }
    }

    [RemObjects.SDK.ActivatorAttribute()]
    public class MainPageConfigService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public MainPageConfigService_Activator() : base()
        {
        }

        public override RemObjects.SDK.IROService CreateInstance()
        {
            // Each call builds a fresh service object; nothing here is shared between instances.
            return new MainPageConfigService();
        }
    }
}
