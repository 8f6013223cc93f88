/*
 * Dispatches RemObjects SDK requests for the contract selection style service to an
 * IContractSelectionStyleService instance and writes the replies into the same message. Each
 * Invoke_ method reads its inputs by field name and makes one service call. It then initializes
 * the response under the FormatDraftService library and this service's name, writes the boolean
 * Result, any dataXml, and errMsg, and finalizes. All strings here travel as ANSI and all numeric
 * ids as Int32. No handler uses an ObjectDisposer, so nothing is registered for release at the end
 * of a call. Reads must finish before the response is initialized, because the request and the
 * reply share one message object.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
    [InvokerAttribute()]
    public class ContractSelectionStyleService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public ContractSelectionStyleService_Invoker()
        {
        }
        
        /// <summary>
        /// The three inputs identify a style and the module and item it is assigned to; the update
        /// call receives all of them together.
        /// </summary>
        public static void Invoke_UpdateContractSelectionStyle(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string styleId = @__Message.ReadAnsiString("styleId");
            string contractModuleCode = @__Message.ReadAnsiString("contractModuleCode");
            // itemId is read as a 32-bit integer, so the client must send a numeric value, not a
            // string, under this name.
            int itemId = @__Message.ReadInt32("itemId");
            
            // execute
            bool result__;
            string errMsg;
            // Casting to IContractSelectionStyleService throws InvalidCastException if the
            // activator returned an object without that interface.
            result__ = ((IContractSelectionStyleService)(@__Instance)).UpdateContractSelectionStyle(styleId, contractModuleCode, itemId, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractSelectionStyleService", "UpdateContractSelectionStyle");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            // Zero means no special response options; the out parameter must be assigned before
            // returning.
            __oResponseOptions = 0;
        }
        
        /// <summary>
        /// Get, delete and add all address a selection style by the same pair of contractModuleCode
        /// and itemId, read in that order.
        /// </summary>
        public static void Invoke_GetContractSelectionStyle(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string contractModuleCode = @__Message.ReadAnsiString("contractModuleCode");
            int itemId = @__Message.ReadInt32("itemId");
            
            // execute
            bool result__;
            string dataXml;
            string errMsg;
            result__ = ((IContractSelectionStyleService)(@__Instance)).GetContractSelectionStyle(contractModuleCode, itemId, out dataXml, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractSelectionStyleService", "GetContractSelectionStyle");
            @__Message.WriteBoolean("Result", result__);
            // dataXml is written as ANSI text, so any characters the ANSI encoding cannot
            // represent will not reach the client intact.
            @__Message.WriteAnsiString("dataXml", dataXml);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        /// <summary>
        /// The delete call receives only the module code and item id; no style id is read for it.
        /// </summary>
        public static void Invoke_DelContractSelectionStyle(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string contractModuleCode = @__Message.ReadAnsiString("contractModuleCode");
            int itemId = @__Message.ReadInt32("itemId");
            
            // execute
            bool result__;
            string errMsg;
            result__ = ((IContractSelectionStyleService)(@__Instance)).DelContractSelectionStyle(contractModuleCode, itemId, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractSelectionStyleService", "DelContractSelectionStyle");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        /// <summary>
        /// The add call takes only the module code and item id; the style itself is not part of
        /// this request.
        /// </summary>
        public static void Invoke_AddContractSelectionStyle(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string contractModuleCode = @__Message.ReadAnsiString("contractModuleCode");
            int itemId = @__Message.ReadInt32("itemId");
            
            // execute
            bool result__;
            string errMsg;
            result__ = ((IContractSelectionStyleService)(@__Instance)).AddContractSelectionStyle(contractModuleCode, itemId, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractSelectionStyleService", "AddContractSelectionStyle");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        /// <summary>
        /// Global module item styles are keyed by templateID when read, and by templateID plus
        /// styleID when created.
        /// </summary>
        public static void Invoke_GetGlobalModuleItemStyle(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string templateID = @__Message.ReadAnsiString("templateID");
            
            // execute
            bool result__;
            string dataXml;
            string errMsg;
            result__ = ((IContractSelectionStyleService)(@__Instance)).GetGlobalModuleItemStyle(templateID, out dataXml, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractSelectionStyleService", "GetGlobalModuleItemStyle");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("dataXml", dataXml);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        public static void Invoke_CreateGlobalModuleItemStyle(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string templateID = @__Message.ReadAnsiString("templateID");
            // styleID is read after templateID and passed to the service in the same order,
            // templateID first.
            string styleID = @__Message.ReadAnsiString("styleID");
            
            // execute
            bool result__;
            string errMsg;
            result__ = ((IContractSelectionStyleService)(@__Instance)).CreateGlobalModuleItemStyle(templateID, styleID, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractSelectionStyleService", "CreateGlobalModuleItemStyle");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        /// <summary>
        /// The delete path takes a single field named code instead of templateID; the client must
        /// send that name.
        /// </summary>
        public static void Invoke_DelGlobalModuleItemStyle(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string code = @__Message.ReadAnsiString("code");
            
            // execute
            bool result__;
            string errMsg;
            result__ = ((IContractSelectionStyleService)(@__Instance)).DelGlobalModuleItemStyle(code, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractSelectionStyleService", "DelGlobalModuleItemStyle");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        public static void Invoke_GetContractDraftItemStyle(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string moduleId = @__Message.ReadAnsiString("moduleId");
            int itemId = @__Message.ReadInt32("itemId");
            
            // execute
            bool result__;
            string dataXml;
            string errMsg;
            // moduleId and itemId are passed to the service in the order they were read, followed
            // by the two out values.
            result__ = ((IContractSelectionStyleService)(@__Instance)).GetContractDraftItemStyle(moduleId, itemId, out dataXml, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractSelectionStyleService", "GetContractDraftItemStyle");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("dataXml", dataXml);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        public static void Invoke_GetTemplateUsingStyle(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string TemplateID = @__Message.ReadAnsiString("TemplateID");
            
            // execute
            bool result__;
            string DataXml;
            string errMsg;
            // The local value is named DataXml with a capital D and the request field is
            // TemplateID, but the reply writes it under lowercase dataXml.
            result__ = ((IContractSelectionStyleService)(@__Instance)).GetTemplateUsingStyle(TemplateID, out DataXml, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractSelectionStyleService", "GetTemplateUsingStyle");
            @__Message.WriteBoolean("Result", result__);
            // The wire name dataXml, not the local name, is what the client reads, so a rename
            // must keep this string.
            @__Message.WriteAnsiString("dataXml", DataXml);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
    }
}
