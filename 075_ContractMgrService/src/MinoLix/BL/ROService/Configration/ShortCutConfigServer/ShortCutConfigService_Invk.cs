/*
 * Dispatch glue for ShortCutConfigService. Each static Invoke_ method reads userId, plus configXml
 * when saving, from the request by name, and calls the service through IShortCutConfigService. It
 * then reuses the message to write Result and the out strings as the response. The activator
 * provides a new ShortCutConfigService on each CreateInstance call.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.Configration.ShortCutConfigServer
{
    [RemObjects.SDK.Server.InvokerAttribute]
    public class ShortCutConfigService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public ShortCutConfigService_Invoker()
        {
        }

        public static void Invoke_GetPopedomList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // userId is read by name, so it must match the field name the client writes.
            string userId = __Message.ReadAnsiString("userId");
            string dataXml;
            string errMsg;
            bool result = ((IShortCutConfigService)__Instance).GetPopedomList(userId, out dataXml, out errMsg);
            // The request must be fully read before the message is initialised as the response,
            // since the same __Message carries both.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ShortCutConfigService", "ShortCutConfigService", "GetPopedomList");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetShortcutData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string userId = __Message.ReadAnsiString("userId");
            string dataXml;
            string errMsg;
            bool result = ((IShortCutConfigService)__Instance).GetShortcutData(userId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ShortCutConfigService", "ShortCutConfigService", "GetShortcutData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_SaveShortcutConfig(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string userId = __Message.ReadAnsiString("userId");
            string configXml = __Message.ReadAnsiString("configXml");
            string errMsg;
            // An exception from SaveShortcutConfig is not caught in the service, so it leaves this
            // method before any response is written.
            bool result = ((IShortCutConfigService)__Instance).SaveShortcutConfig(userId, configXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ShortCutConfigService", "ShortCutConfigService", "SaveShortcutConfig");
            // Saving returns only Result and errMsg; no data string is written.
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    [RemObjects.SDK.ActivatorAttribute]
    public class ShortCutConfigService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public ShortCutConfigService_Activator()
        {
        }

        public override IROService CreateInstance()
        {
            // Returns a fresh service, and with it a fresh ShortcutConfigDAO, on each call.
            return new ShortCutConfigService();
        }
    }
}
