/*
 * Unpacks RemObjects SDK requests for the contract variable service, calls an IContractVarService
 * instance, and packs the results into the reply. A template variable is described by a long set
 * of fields: name, item, template, type, length, prompt, property, select flag, default,
 * description, select options, and a table and column. The add and update handlers read this set
 * in the same order. Some handlers wrap their work in an ObjectDisposer and register a UTF-8
 * string with it. Every handler writes the boolean Result first and then its out values, but the
 * order of errMsg and the data value differs between methods. All reads happen before
 * InitializeResponseMessage, because the request and the reply share one message object.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
    [InvokerAttribute()]
    public class ContractVarService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public ContractVarService_Invoker()
        {
        }
        
        public static void Invoke_AddTemplateItemVar(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The disposer exists to hold the UTF-8 Description string and is released when the
            // using block exits, even on exceptions.
            using (ObjectDisposer __objectDisposer = new ObjectDisposer(1))
            {
                // input parameters
                string varName = @__Message.ReadAnsiString("VarName");
                int itemID = @__Message.ReadInt32("ItemID");
                string templateID = @__Message.ReadAnsiString("TemplateID");
                string varType = @__Message.ReadAnsiString("VarType");
                // VarLength is a 32-bit integer on the wire; the service receives it unchanged,
                // with no range check here.
                int varLength = @__Message.ReadInt32("VarLength");
                string inputAlert = @__Message.ReadAnsiString("InputAlert");
                string varProperty = @__Message.ReadAnsiString("VarProperty");
                string select = @__Message.ReadAnsiString("Select");
                string defaultValue = @__Message.ReadAnsiString("DefaultValue");
                // Description is the only input here read as UTF-8; every other field is ANSI, so
                // the client must encode each one to match.
                string description__ = @__Message.ReadUtf8String("Description");
                __objectDisposer.Add(description__);
                // The wire field StrSelectOptions becomes the local selectOptions; only the string
                // in the Read call matters to the client.
                string selectOptions = @__Message.ReadAnsiString("StrSelectOptions");
                string TableName = @__Message.ReadAnsiString("TableName");
                string ColumnName = @__Message.ReadAnsiString("ColumnName");
                
                // execute
                bool result__;
                string errMsg;
                // The out value named dataXml is an int, not XML text, and is written back with
                // WriteInt32 under that name.
                int dataXml;
                // For this call the out parameters come in the order errMsg then dataXml, and the
                // response writes them in that same order.
                result__ = ((IContractVarService)(@__Instance)).AddTemplateItemVar(varName, itemID, templateID, varType, varLength, inputAlert, varProperty, select, defaultValue, description__, selectOptions, TableName, ColumnName, out errMsg, out dataXml);
                
                // prepare response
                @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractVarService", "AddTemplateItemVar");
                @__Message.WriteBoolean("Result", result__);
                @__Message.WriteAnsiString("errMsg", errMsg);
                @__Message.WriteInt32("dataXml", dataXml);
                @__Message.FinalizeMessage();
                __oResponseOptions = 0;
            }
        }
        
        /// <summary>
        /// GetItemPart takes an integer itemID and a string itemType; in its reply, errMsg comes
        /// before dataXml.
        /// </summary>
        public static void Invoke_GetItemPart(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __objectDisposer = new ObjectDisposer(1))
            {
                // input parameters
                int itemID = @__Message.ReadInt32("itemID");
                string itemType = @__Message.ReadAnsiString("itemType");
                
                // execute
                bool result__;
                string errMsg;
                string dataXml;
                result__ = ((IContractVarService)(@__Instance)).GetItemPart(itemID, itemType, out errMsg, out dataXml);
                // The XML text produced by the service is added to the disposer after the call and
                // then written as UTF-8 below.
                __objectDisposer.Add(dataXml);
                
                // prepare response
                @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractVarService", "GetItemPart");
                @__Message.WriteBoolean("Result", result__);
                @__Message.WriteAnsiString("errMsg", errMsg);
                // dataXml is written as UTF-8 here, unlike the ANSI dataXml replies in the other
                // style services.
                @__Message.WriteUtf8String("dataXml", dataXml);
                @__Message.FinalizeMessage();
                __oResponseOptions = 0;
            }
        }
        
        /// <summary>
        /// A single variable is looked up by its integer varID within a templateID, and the data
        /// comes back as UTF-8 XML.
        /// </summary>
        public static void Invoke_GetTemplateItemVarID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __objectDisposer = new ObjectDisposer(1))
            {
                // input parameters
                int varID = @__Message.ReadInt32("varID");
                string templateID = @__Message.ReadAnsiString("templateID");
                
                // execute
                bool result__;
                string errMsg;
                string dataXml;
                result__ = ((IContractVarService)(@__Instance)).GetTemplateItemVarID(varID, templateID, out errMsg, out dataXml);
                __objectDisposer.Add(dataXml);
                
                // prepare response
                @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractVarService", "GetTemplateItemVarID");
                @__Message.WriteBoolean("Result", result__);
                @__Message.WriteAnsiString("errMsg", errMsg);
                @__Message.WriteUtf8String("dataXml", dataXml);
                @__Message.FinalizeMessage();
                __oResponseOptions = 0;
            }
        }
        
        /// <summary>
        /// The update path reads varID first, then the same field set as the add path. Here
        /// Description is read as ANSI, so clients of update and add must encode it differently.
        /// </summary>
        public static void Invoke_UpdateTemplateItemVar(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            int varID = @__Message.ReadInt32("varID");
            string varName = @__Message.ReadAnsiString("VarName");
            int itemID = @__Message.ReadInt32("ItemID");
            string templateID = @__Message.ReadAnsiString("TemplateID");
            string varType = @__Message.ReadAnsiString("VarType");
            int varLength = @__Message.ReadInt32("VarLength");
            string inputAlert = @__Message.ReadAnsiString("InputAlert");
            string varProperty = @__Message.ReadAnsiString("VarProperty");
            string select = @__Message.ReadAnsiString("Select");
            string defaultValue = @__Message.ReadAnsiString("DefaultValue");
            // Because this Read is ANSI, the add and update requests must each match their own
            // encoding for the Description field.
            string description__ = @__Message.ReadAnsiString("Description");
            string selectOptions = @__Message.ReadAnsiString("StrSelectOptions");
            string TableName = @__Message.ReadAnsiString("TableName");
            string ColumnName = @__Message.ReadAnsiString("ColumnName");
            
            // execute
            bool result__;
            string errMsg;
            // The service receives the fields in the same order as AddTemplateItemVar, with varID
            // in front; only errMsg comes back.
            result__ = ((IContractVarService)(@__Instance)).UpdateTemplateItemVar(varID, varName, itemID, templateID, varType, varLength, inputAlert, varProperty, select, defaultValue, description__, selectOptions, TableName, ColumnName, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractVarService", "UpdateTemplateItemVar");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        /// <summary>
        /// The list is selected by itemID and a string field named tid, and is returned as UTF-8
        /// dataXml.
        /// </summary>
        public static void Invoke_GetVarList(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            using (ObjectDisposer __objectDisposer = new ObjectDisposer(1))
            {
                // input parameters
                int itemID = @__Message.ReadInt32("itemID");
                string tid = @__Message.ReadAnsiString("tid");
                
                // execute
                bool result__;
                string errMsg;
                string dataXml;
                result__ = ((IContractVarService)(@__Instance)).GetVarList(itemID, tid, out errMsg, out dataXml);
                // The service's dataXml is registered with the disposer before the reply is built.
                __objectDisposer.Add(dataXml);
                
                // prepare response
                @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractVarService", "GetVarList");
                @__Message.WriteBoolean("Result", result__);
                @__Message.WriteAnsiString("errMsg", errMsg);
                @__Message.WriteUtf8String("dataXml", dataXml);
                @__Message.FinalizeMessage();
                __oResponseOptions = 0;
            }
        }
        
        /// <summary>
        /// GetMaxVarID is keyed by the same itemID and tid pair as GetVarList and returns one
        /// integer varID.
        /// </summary>
        public static void Invoke_GetMaxVarID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            int itemID = @__Message.ReadInt32("itemID");
            string tid = @__Message.ReadAnsiString("tid");
            
            // execute
            bool result__;
            int varID;
            string errMsg;
            // In this call the out order is varID then errMsg, and the response writes varID
            // before errMsg to match.
            result__ = ((IContractVarService)(@__Instance)).GetMaxVarID(itemID, tid, out varID, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractVarService", "GetMaxVarID");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteInt32("varID", varID);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        
        public static void Invoke_UpdateVarListValue(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // input parameters
            string draftID = @__Message.ReadAnsiString("draftID");
            // GNID is read as Int32 between the two ANSI strings; the order of reads follows the
            // client's parameter order.
            int GNID = @__Message.ReadInt32("GNID");
            string varListValue = @__Message.ReadAnsiString("varListValue");
            
            // execute
            bool result__;
            string errMsg;
            // The service call returns only a success flag and errMsg, with no data value.
            result__ = ((IContractVarService)(@__Instance)).UpdateVarListValue(draftID, GNID, varListValue, out errMsg);
            
            // prepare response
            @__Message.InitializeResponseMessage(@__ServerChannelInfo, "FormatDraftService", "ContractVarService", "UpdateVarListValue");
            @__Message.WriteBoolean("Result", result__);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
    }
}
