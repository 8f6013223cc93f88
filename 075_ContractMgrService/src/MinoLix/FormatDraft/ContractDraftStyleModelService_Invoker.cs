/*
 * Turns incoming RemObjects SDK messages for the draft style model service into calls on the
 * service instance, then writes the results back into the same message. Each static Invoke_ method
 * follows the same sequence. It reads its named input fields, casts the instance to
 * IContractDraftStyleModelService and calls the matching method. It then initializes the response
 * with the library, service and method names, writes the boolean result followed by the out
 * values, and finalizes. The one message object carries both the request and the reply, so every
 * read has to happen before InitializeResponseMessage is called.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
    [InvokerAttribute()]
    public class ContractDraftStyleModelService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public ContractDraftStyleModelService_Invoker()
        {
        }
        
        public static void Invoke_AddContractDraftStyleModel(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The using block guarantees the disposer is released when the method exits, including
            // when the service call throws.
            using (ObjectDisposer __objectDisposer = new ObjectDisposer(1))
            {
                // input parameters
                string modifyxml = @__Message.ReadUtf8String("modifyxml");
                __objectDisposer.Add(modifyxml);
                
                // execute
                bool result__;
                string errMsg;
                // If the activator ever supplied an object that does not implement
                // IContractDraftStyleModelService, this cast throws InvalidCastException before
                // any response is written.
                result__ = ((IContractDraftStyleModelService)(@__Instance)).AddContractDraftStyleModel(modifyxml, out errMsg);
                
                // prepare response
                @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractDraftStyleModelService", "AddContractDraftStyleModel");
                // The boolean result is written first, followed by errMsg; the client reads the
                // reply fields under these names.
                @__Message.WriteBoolean("Result", result__);
                @__Message.WriteAnsiString("errMsg", errMsg);
                @__Message.FinalizeMessage();
                // Zero requests no extra response options; the out parameter has to be assigned on
                // every path before the method returns.
                __oResponseOptions = 0;
            }
        }
        
        public static void Invoke_UpdateContractDraftStyleModel(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string StyleID = @__Message.ReadAnsiString("StyleID");
            string modifydataxml = @__Message.ReadAnsiString("modifydataxml");
            
            // execute
            bool result__;
            string errMsg;
            result__ = ((IContractDraftStyleModelService)(@__Instance)).UpdateContractDraftStyleModel(StyleID, modifydataxml, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractDraftStyleModelService", "UpdateContractDraftStyleModel");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        public static void Invoke_DeleteContractDraftStyleModel(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string styleId = @__Message.ReadAnsiString("styleId");
            
            // execute
            bool result__;
            string errMsg;
            result__ = ((IContractDraftStyleModelService)(@__Instance)).DeleteContractDraftStyleModel(styleId, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractDraftStyleModelService", "DeleteContractDraftStyleModel");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            // As in every handler here, errMsg is passed through exactly as the service returned
            // it, whatever the result flag says.
            __oResponseOptions = 0;
        }
        
        public static void Invoke_GetContractDraftStyleModelByItemDuty(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string styleId = @__Message.ReadAnsiString("styleId");
            
            // execute
            bool result__;
            string dataXml;
            string errMsg;
            result__ = ((IContractDraftStyleModelService)(@__Instance)).GetContractDraftStyleModelByItemDuty(styleId, out dataXml, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractDraftStyleModelService", "GetContractDraftStyleModelByItemDuty");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("dataXml", dataXml);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        /// <summary>
        /// This call takes no input fields, so the handler goes straight to the service call
        /// without reading the request.
        /// </summary>
        public static void Invoke_GetAllContractDraftStyleModel(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // execute
            bool result__;
            string dataXml;
            string errMsg;
            result__ = ((IContractDraftStyleModelService)(@__Instance)).GetAllContractDraftStyleModel(out dataXml, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractDraftStyleModelService", "GetAllContractDraftStyleModel");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("dataXml", dataXml);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        /// <summary>
        /// GetContraftDraftStyle is spelled identically in the interface call and the response
        /// header; changing one without the other and the client proxy would break the reply.
        /// </summary>
        public static void Invoke_GetContraftDraftStyle(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __objectDisposer = new ObjectDisposer(1))
            {
                // input parameters
                string templateID = @__Message.ReadAnsiString("templateID");
                
                // execute
                bool result__;
                string dataXml;
                string errMsg;
                result__ = ((IContractDraftStyleModelService)(@__Instance)).GetContraftDraftStyle(templateID, out dataXml, out errMsg);
                // dataXml is registered with the disposer only after the service has produced it,
                // so the registered value is the out result.
                __objectDisposer.Add(dataXml);
                
                // prepare response
                @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractDraftStyleModelService", "GetContraftDraftStyle");
                @__Message.WriteBoolean("Result", result__);
                // Unlike the other getters in this class, this dataXml is written as UTF-8, so the
                // client must decode this field as UTF-8.
                @__Message.WriteUtf8String("dataXml", dataXml);
                @__Message.WriteAnsiString("errMsg", errMsg);
                @__Message.FinalizeMessage();
                __oResponseOptions = 0;
            }
        }
        
        public static void Invoke_GetContractDraftStyleModelByStyleID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string styleId = @__Message.ReadAnsiString("styleId");
            
            // execute
            bool result__;
            string dataXml;
            string errMsg;
            // For a given styleId, the service decides what dataXml holds when the result is
            // false; the handler writes whatever value comes back.
            result__ = ((IContractDraftStyleModelService)(@__Instance)).GetContractDraftStyleModelByStyleID(styleId, out dataXml, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractDraftStyleModelService", "GetContractDraftStyleModelByStyleID");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("dataXml", dataXml);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
    }
}
