/*
 * Server-side dispatch for PreWarningFieldConfigService. Each static Invoke_ method unpacks one
 * request, calls the matching interface method on the service instance, and then writes the
 * response into the same message. Inputs are read by name into locals before the call. The
 * response is initialized with the service and method names, Result is written before the out
 * values, and the message is finalized before the default response options are set. These names
 * must stay in step with the interface parameter names on both ends.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.PreWarningFieldConfigService;
namespace ContractMgrService.ROService.PreWarningFieldConfigService
{
    /// <summary>
    /// Marked with InvokerAttribute so the framework can find these methods; the service class
    /// names this type as its InvokerClass.
    /// </summary>
    [RemObjects.SDK.Server.InvokerAttribute()]
    public class PreWarningFieldConfigService_Invoker : RemObjects.SDK.Server.Invoker
    {
        /// <summary>
        /// Handles GetConfig: reads funID as Int32 and userID as an ANSI string, then returns the
        /// flag, dataXml and errMsg.
        /// </summary>
        public static void Invoke_GetConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            int funID = __Message.ReadInt32("funID");
            string userID = __Message.ReadAnsiString("userID");
            bool __localResult;
            string dataXml;
            string errMsg;
            
            // The instance is cast to the interface, so an object that does not implement it fails
            // here with an invalid cast.
            __localResult = ((ContractMgrService.ROService.PreWarningFieldConfigService.IPreWarningFieldConfigService)(__Instance)).GetConfig(funID, userID, out dataXml, out errMsg);
            // The response is built in the same message object that carried the request, only
            // after all inputs have been read into locals.
            __Message.InitializeResponseMessage((RemObjects.SDK.IChannel)__ServerChannelInfo, "PreWarningFieldConfigService", "PreWarningFieldConfigService", "GetConfig");
            __Message.WriteBoolean("Result", __localResult);
            // On failure dataXml is the empty string the service assigned first, and errMsg
            // carries the logged message.
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            // Every method in this invoker sets the same default response options.
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Handles UpdateConfig; there is no data output, so only Result and errMsg are written
        /// back.
        /// </summary>
        public static void Invoke_UpdateConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            int funID = __Message.ReadInt32("funID");
            string userID = __Message.ReadAnsiString("userID");
            string fieldList = __Message.ReadAnsiString("fieldList");
            bool __localResult;
            string errMsg;
            
            __localResult = ((ContractMgrService.ROService.PreWarningFieldConfigService.IPreWarningFieldConfigService)(__Instance)).UpdateConfig(funID, userID, fieldList, out errMsg);
            __Message.InitializeResponseMessage((RemObjects.SDK.IChannel)__ServerChannelInfo, "PreWarningFieldConfigService", "PreWarningFieldConfigService", "UpdateConfig");
            __Message.WriteBoolean("Result", __localResult);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Same message shape as UpdateConfig; the two differ only in the service method called and
        /// the method name in the response.
        /// </summary>
        public static void Invoke_InsertConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            int funID = __Message.ReadInt32("funID");
            string userID = __Message.ReadAnsiString("userID");
            string fieldList = __Message.ReadAnsiString("fieldList");
            bool __localResult;
            string errMsg;
            
            __localResult = ((ContractMgrService.ROService.PreWarningFieldConfigService.IPreWarningFieldConfigService)(__Instance)).InsertConfig(funID, userID, fieldList, out errMsg);
            __Message.InitializeResponseMessage((RemObjects.SDK.IChannel)__ServerChannelInfo, "PreWarningFieldConfigService", "PreWarningFieldConfigService", "InsertConfig");
            __Message.WriteBoolean("Result", __localResult);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Handles GetViewFieldsByFunID, which takes only funID and returns the rows as XML.
        /// </summary>
        public static void Invoke_GetViewFieldsByFunID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            int funID = __Message.ReadInt32("funID");
            bool __localResult;
            string dataXml;
            string errMsg;
            
            __localResult = ((ContractMgrService.ROService.PreWarningFieldConfigService.IPreWarningFieldConfigService)(__Instance)).GetViewFieldsByFunID(funID, out dataXml, out errMsg);
            __Message.InitializeResponseMessage((RemObjects.SDK.IChannel)__ServerChannelInfo, "PreWarningFieldConfigService", "PreWarningFieldConfigService", "GetViewFieldsByFunID");
            __Message.WriteBoolean("Result", __localResult);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Handles GetKeyFieldByFunId, whose single input is the function number the service turns
        /// into a configuration item name.
        /// </summary>
        public static void Invoke_GetKeyFieldByFunId(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            int funID = __Message.ReadInt32("funID");
            bool __localResult;
            string keyField;
            string errMsg;
            
            __localResult = ((ContractMgrService.ROService.PreWarningFieldConfigService.IPreWarningFieldConfigService)(__Instance)).GetKeyFieldByFunId(funID, out keyField, out errMsg);
            __Message.InitializeResponseMessage((RemObjects.SDK.IChannel)__ServerChannelInfo, "PreWarningFieldConfigService", "PreWarningFieldConfigService", "GetKeyFieldByFunId");
            __Message.WriteBoolean("Result", __localResult);
            // keyField goes back as an empty string when the lookup yields null or the call fails.
            __Message.WriteAnsiString("keyField", keyField);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }
}
