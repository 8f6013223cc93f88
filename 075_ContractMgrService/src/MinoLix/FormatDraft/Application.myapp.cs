/*
 * Dispatches remote calls for a contract item service and builds their replies with the RemObjects
 * SDK server framework. Each static invoker method reads named parameters from the request
 * message, casts the service instance to IContractItemService, and calls the matching method. It
 * then reuses the same message object for the reply: InitializeResponseMessage, the boolean
 * Result, every out value the method returned, and FinalizeMessage. Some handlers register one
 * string with an ObjectDisposer and release it in a finally block, so the release runs even when
 * the service call throws. The activator builds a new ContractItemService each time CreateInstance
 * is called.
 */
namespace MinoLix.FormatDraft
{
    using global::RemObjects.SDK;
    using global::RemObjects.SDK.Server;
    
    
    /// <summary>
    /// Holds one static handler per remote operation, all with the same four-parameter signature,
    /// so each can be reached the same way. The class has no fields and the handlers use only
    /// locals, so concurrent requests share no state through this type.
    /// </summary>
    [global::RemObjects.SDK.Server.InvokerAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
    public class ContractItemService_Invoker : global::RemObjects.SDK.Server.Invoker {
        
        /// <summary>
        /// Empty because the handlers are static and the class keeps nothing to initialise.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public ContractItemService_Invoker() {
        }
        
        /// <summary>
        /// Reads eight request fields in the parameter order of UpdateTemplateItemPart and returns
        /// Result plus errMsg. ItemPartContent is read as an ANSI string here, while
        /// AddTemplateItemPart reads the same field as UTF-8, so a client has to encode that field
        /// to suit each operation. The quoted literals are the wire names, so "TemolateID" must
        /// match the client exactly as written.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_UpdateTemplateItemPart(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string TemolateID;
            int itemID;
            int ID;
            string ItemPartType;
            string ItemPartContent;
            int VarCode;
            string itemType;
            bool bolNewPara;
            bool __result;
            string errMsg;
            // The reads follow the parameter order of the interface call. A message format that is
            // read by position rather than by name would misalign if they were reordered.
            TemolateID = __Message.ReadAnsiString("TemolateID");
            itemID = __Message.ReadInt32("itemID");
            ID = __Message.ReadInt32("ID");
            ItemPartType = __Message.ReadAnsiString("ItemPartType");
            ItemPartContent = __Message.ReadAnsiString("ItemPartContent");
            VarCode = __Message.ReadInt32("VarCode");
            itemType = __Message.ReadAnsiString("itemType");
            bolNewPara = __Message.ReadBoolean("bolNewPara");
            // The cast throws InvalidCastException if the instance does not implement
            // IContractItemService. That exception, or any exception from the service method,
            // leaves this handler before any reply is written.
            __result = ((IContractItemService)(__Instance)).UpdateTemplateItemPart(TemolateID, itemID, ID, ItemPartType, ItemPartContent, VarCode, itemType, bolNewPara, out errMsg);
            // All reads come before this call, because from here on the same message object is
            // filled as the reply. The three strings name the library, the interface and the
            // operation that the reply belongs to.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "UpdateTemplateItemPart");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            // Called only after the last write, so Result and errMsg are both inside the finished
            // reply.
            __Message.FinalizeMessage();
            // C# requires the out parameter to be assigned on every normal return, and each
            // handler sets the default options as its last step.
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Same flow as UpdateTemplateItemPart, but ItemID comes first and there is no ID field,
        /// since a new part has none yet. ItemPartContent arrives as UTF-8, and that string is
        /// handed to an ObjectDisposer for the length of the call.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_AddTemplateItemPart(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            // The capacity of 1 matches the single object this handler adds before the finally
            // block releases the disposer.
            global::RemObjects.SDK.ObjectDisposer __ObjectDisposer1 = new global::RemObjects.SDK.ObjectDisposer(1);
            // The try wraps the reads, the call and the reply, so the finally runs whether the
            // body completes or throws.
            try {
                int ItemID;
                string TemplateID;
                string ItemPartType;
                string ItemPartContent;
                int VarCode;
                string ItemType;
                bool bolNewPara;
                bool __result;
                string errMsg;
                ItemID = __Message.ReadInt32("ItemID");
                TemplateID = __Message.ReadAnsiString("TemplateID");
                ItemPartType = __Message.ReadAnsiString("ItemPartType");
                // Only this field is read with ReadUtf8String; the other string fields in this
                // handler are read as ANSI.
                ItemPartContent = __Message.ReadUtf8String("ItemPartContent");
                VarCode = __Message.ReadInt32("VarCode");
                ItemType = __Message.ReadAnsiString("ItemType");
                bolNewPara = __Message.ReadBoolean("bolNewPara");
                // Registered after every field has been read and before the service call, so the
                // content string is tracked while the service works on it.
                __ObjectDisposer1.Add(ItemPartContent);
                // On success the reply carries only Result and errMsg, with no identifier for the
                // new part.
                __result = ((IContractItemService)(__Instance)).AddTemplateItemPart(ItemID, TemplateID, ItemPartType, ItemPartContent, VarCode, ItemType, bolNewPara, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "AddTemplateItemPart");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                // Runs on both success and exception, so the disposer is released even when the
                // reply was never written.
                __ObjectDisposer1.Dispose();
            }
        }
        
        /// <summary>
        /// Reads ItemID, TemplateID, the part ID and a MoveTo target, and returns only Result and
        /// errMsg. Any validation of MoveTo against the number of parts happens inside the service,
        /// not here.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_SortTemplateItemPart(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int ItemID;
            string TemplateID;
            int ID;
            int MoveTo;
            bool __result;
            string errMsg;
            ItemID = __Message.ReadInt32("ItemID");
            TemplateID = __Message.ReadAnsiString("TemplateID");
            ID = __Message.ReadInt32("ID");
            MoveTo = __Message.ReadInt32("MoveTo");
            // Both the item and the template are passed along with the part ID, so the service
            // gets the full context for the move.
            __result = ((IContractItemService)(__Instance)).SortTemplateItemPart(ItemID, TemplateID, ID, MoveTo, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "SortTemplateItemPart");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads only the part ID and templateID, lower-case on the wire, and returns Result and
        /// errMsg. No disposer is created because no string leaves the service call.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_DeleteTemplateItemPart(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int ID;
            string templateID;
            bool __result;
            string errMsg;
            ID = __Message.ReadInt32("ID");
            templateID = __Message.ReadAnsiString("templateID");
            __result = ((IContractItemService)(__Instance)).DeleteTemplateItemPart(ID, templateID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "DeleteTemplateItemPart");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Takes tid as an ANSI string and returns Result, errMsg and a UTF-8 dataXml. The returned
        /// dataXml is registered with the disposer for the time the reply is being written.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_GetItemByTid(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            // Created before the try so the finally block can always reach it.
            global::RemObjects.SDK.ObjectDisposer __ObjectDisposer1 = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                string tid;
                bool __result;
                string errMsg;
                string dataXml;
                tid = __Message.ReadAnsiString("tid");
                // Both out values must be assigned by the service before the call returns
                // normally, because C# requires it. Their content on failure is up to the service.
                __result = ((IContractItemService)(__Instance)).GetItemByTid(tid, out errMsg, out dataXml);
                // Registered right after the call, so it is tracked while it is written into the
                // reply and released in the finally block.
                __ObjectDisposer1.Add(dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "GetItemByTid");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteAnsiString("errMsg", errMsg);
                // dataXml is written last, after errMsg, which follows the out-parameter order of
                // GetItemByTid.
                __Message.WriteUtf8String("dataXml", dataXml);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __ObjectDisposer1.Dispose();
            }
        }
        
        /// <summary>
        /// Reads six request fields and returns Result plus errMsg. itemName is the only field read
        /// as UTF-8, and it is the object handed to the disposer.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_AddItem(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            global::RemObjects.SDK.ObjectDisposer __ObjectDisposer1 = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                string itemName;
                string TemplateID;
                string ItemType;
                string ItemDuty;
                int itemNumber;
                bool TableJoin;
                bool __result;
                string errMsg;
                // The local variable names do not have to match the wire names: here the locals
                // TemplateID, ItemType and ItemDuty are filled from "templateID", "itemType" and
                // "itemDuty".
                itemName = __Message.ReadUtf8String("itemName");
                TemplateID = __Message.ReadAnsiString("templateID");
                ItemType = __Message.ReadAnsiString("itemType");
                ItemDuty = __Message.ReadAnsiString("itemDuty");
                itemNumber = __Message.ReadInt32("itemNumber");
                TableJoin = __Message.ReadBoolean("TableJoin");
                // As in AddTemplateItemPart, the UTF-8 input string is registered only after every
                // read has completed.
                __ObjectDisposer1.Add(itemName);
                __result = ((IContractItemService)(__Instance)).AddItem(itemName, TemplateID, ItemType, ItemDuty, itemNumber, TableJoin, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "AddItem");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __ObjectDisposer1.Dispose();
            }
        }
        
        /// <summary>
        /// Takes an integer id and a templateID and returns a UTF-8 dataXml next to Result and
        /// errMsg. The flow and the disposer handling are the same as in GetItemByTid.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_GetItemType(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            global::RemObjects.SDK.ObjectDisposer __ObjectDisposer1 = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                int id;
                string templateID;
                bool __result;
                string errMsg;
                string dataXml;
                id = __Message.ReadInt32("id");
                templateID = __Message.ReadAnsiString("templateID");
                // The out parameters are errMsg then dataXml, and the writes below keep that
                // order.
                __result = ((IContractItemService)(__Instance)).GetItemType(id, templateID, out errMsg, out dataXml);
                __ObjectDisposer1.Add(dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "GetItemType");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.WriteUtf8String("dataXml", dataXml);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __ObjectDisposer1.Dispose();
            }
        }
        
        /// <summary>
        /// Unlike GetItemByTid and GetItemPartTid, which read tid as a string, this handler reads
        /// tid as a 32-bit integer. A client must send that field as an integer for this operation.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_GetIPartTid(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            global::RemObjects.SDK.ObjectDisposer __ObjectDisposer1 = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                int tid;
                bool __result;
                string errMsg;
                string dataXml;
                // A mismatch between the client's encoding of "tid" and this integer read is not
                // handled here; the message object decides what happens.
                tid = __Message.ReadInt32("tid");
                __result = ((IContractItemService)(__Instance)).GetIPartTid(tid, out errMsg, out dataXml);
                __ObjectDisposer1.Add(dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "GetIPartTid");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.WriteUtf8String("dataXml", dataXml);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __ObjectDisposer1.Dispose();
            }
        }
        
        /// <summary>
        /// Reads the item ID and templateID and returns Result and errMsg, the same shape as
        /// DeleteTemplateItemPart but routed to DeleteItem.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_DeleteItem(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int ID;
            string templateID;
            bool __result;
            string errMsg;
            ID = __Message.ReadInt32("ID");
            templateID = __Message.ReadAnsiString("templateID");
            __result = ((IContractItemService)(__Instance)).DeleteItem(ID, templateID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "DeleteItem");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads tid as an ANSI string and returns a UTF-8 dataXml. Its flow matches GetItemByTid
        /// step for step, including registering dataXml after the call.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_GetItemPartTid(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            global::RemObjects.SDK.ObjectDisposer __ObjectDisposer1 = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                string tid;
                bool __result;
                string errMsg;
                string dataXml;
                tid = __Message.ReadAnsiString("tid");
                __result = ((IContractItemService)(__Instance)).GetItemPartTid(tid, out errMsg, out dataXml);
                __ObjectDisposer1.Add(dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "GetItemPartTid");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.WriteUtf8String("dataXml", dataXml);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __ObjectDisposer1.Dispose();
            }
        }
        
        /// <summary>
        /// Takes an integer id and a templateID and returns dataXml. The shape is identical to
        /// GetItemType, but the call goes to GetPartID.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_GetPartID(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            global::RemObjects.SDK.ObjectDisposer __ObjectDisposer1 = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                int id;
                string templateID;
                bool __result;
                string errMsg;
                string dataXml;
                id = __Message.ReadInt32("id");
                templateID = __Message.ReadAnsiString("templateID");
                __result = ((IContractItemService)(__Instance)).GetPartID(id, templateID, out errMsg, out dataXml);
                __ObjectDisposer1.Add(dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "GetPartID");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.WriteUtf8String("dataXml", dataXml);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __ObjectDisposer1.Dispose();
            }
        }
        
        /// <summary>
        /// Reads termID, termDetail, Order and contractTempletID, and returns Result and errMsg.
        /// termDetail is read as ANSI, so it is not handled with the UTF-8 read used for the
        /// free-text fields of AddItem and AddTemplateItemPart.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_AddFreeTableTermDetail(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int termID;
            string termDetail;
            int Order;
            string contractTempletID;
            bool __result;
            string errMsg;
            termID = __Message.ReadInt32("termID");
            termDetail = __Message.ReadAnsiString("termDetail");
            Order = __Message.ReadInt32("Order");
            contractTempletID = __Message.ReadAnsiString("contractTempletID");
            // No disposer is used because this handler neither receives nor returns a UTF-8
            // string.
            __result = ((IContractItemService)(__Instance)).AddFreeTableTermDetail(termID, termDetail, Order, contractTempletID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "AddFreeTableTermDetail");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads varID, NewParam and Order and updates the detail by varID alone, with no template
        /// identifier on the wire. The quoted operation name must match "UpdateFreeTableTermDetai"
        /// exactly as it is written.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_UpdateFreeTableTermDetai(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int varID;
            string NewParam;
            int Order;
            bool __result;
            string errMsg;
            varID = __Message.ReadInt32("varID");
            NewParam = __Message.ReadAnsiString("NewParam");
            Order = __Message.ReadInt32("Order");
            // The service receives the values exactly as read, and any range or existence check on
            // varID and Order happens inside the service.
            __result = ((IContractItemService)(__Instance)).UpdateFreeTableTermDetai(varID, NewParam, Order, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "UpdateFreeTableTermDetai");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Takes a single varID and returns Result and errMsg; it is the smallest request in this
        /// class.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_DeleteFreeTableTermDetai(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int varID;
            bool __result;
            string errMsg;
            varID = __Message.ReadInt32("varID");
            __result = ((IContractItemService)(__Instance)).DeleteFreeTableTermDetai(varID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "DeleteFreeTableTermDetai");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Returns dataXml like the other query handlers, but writes it with WriteAnsiString and
        /// creates no ObjectDisposer. A client has to read this operation's dataXml as ANSI, not
        /// UTF-8.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_GetFreeTableTermDetail(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int termID;
            string contractTempletID;
            bool __result;
            string errMsg;
            string dataXml;
            termID = __Message.ReadInt32("termID");
            contractTempletID = __Message.ReadAnsiString("contractTempletID");
            // termID and contractTempletID are passed in the same order they were read.
            __result = ((IContractItemService)(__Instance)).GetFreeTableTermDetail(termID, contractTempletID, out errMsg, out dataXml);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "GetFreeTableTermDetail");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            // This is the only dataXml in the class written as an ANSI string.
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads itemID, itemName, itemNumber and TableJoin and returns Result and errMsg. itemName
        /// is read as ANSI here, while AddItem reads the same field as UTF-8, so a client has to
        /// encode itemName to suit each operation.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_UpdateItem(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int itemID;
            string itemName;
            int itemNumber;
            bool TableJoin;
            bool __result;
            string errMsg;
            itemID = __Message.ReadInt32("itemID");
            // This handler creates no disposer, unlike AddItem, because no UTF-8 string is read.
            itemName = __Message.ReadAnsiString("itemName");
            itemNumber = __Message.ReadInt32("itemNumber");
            TableJoin = __Message.ReadBoolean("TableJoin");
            __result = ((IContractItemService)(__Instance)).UpdateItem(itemID, itemName, itemNumber, TableJoin, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "UpdateItem");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads templateID and openType and returns dataXml and errMsg. The service's out
        /// parameters put dataXml before errMsg, and the writes keep that order: Result, then
        /// dataXml, then errMsg.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_GetContraftDraftItem(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            global::RemObjects.SDK.ObjectDisposer __ObjectDisposer1 = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                string templateID;
                string openType;
                bool __result;
                string dataXml;
                string errMsg;
                templateID = __Message.ReadAnsiString("templateID");
                openType = __Message.ReadAnsiString("openType");
                // dataXml is the first out parameter here, unlike the other query handlers where
                // errMsg comes first.
                __result = ((IContractItemService)(__Instance)).GetContraftDraftItem(templateID, openType, out dataXml, out errMsg);
                __ObjectDisposer1.Add(dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "GetContraftDraftItem");
                __Message.WriteBoolean("Result", __result);
                // Written before errMsg to follow the out-parameter order of GetContraftDraftItem.
                __Message.WriteUtf8String("dataXml", dataXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __ObjectDisposer1.Dispose();
            }
        }
        
        /// <summary>
        /// Reads only templateID and returns an integer maxSn between Result and errMsg. No
        /// disposer is needed because the only non-boolean outputs are an int and an ANSI string.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_GetMaxItemNumber(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string templateID;
            bool __result;
            // The value of maxSn on failure is whatever the service assigned before returning,
            // because the handler writes it whatever Result is.
            int maxSn;
            string errMsg;
            templateID = __Message.ReadAnsiString("templateID");
            __result = ((IContractItemService)(__Instance)).GetMaxItemNumber(templateID, out maxSn, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "GetMaxItemNumber");
            __Message.WriteBoolean("Result", __result);
            // Written before errMsg to follow the out-parameter order of GetMaxItemNumber.
            __Message.WriteInt32("maxSn", maxSn);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads itemID, templateID and MoveTo and returns a UTF-8 dataXml in addition to Result
        /// and errMsg. That makes it the only reordering handler in this class whose reply carries
        /// data; SortTemplateItemPart returns only the flag and message.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_SortItem(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            global::RemObjects.SDK.ObjectDisposer __ObjectDisposer1 = new global::RemObjects.SDK.ObjectDisposer(1);
            try {
                int itemID;
                string templateID;
                int MoveTo;
                bool __result;
                string errMsg;
                string dataXml;
                itemID = __Message.ReadInt32("itemID");
                templateID = __Message.ReadAnsiString("templateID");
                MoveTo = __Message.ReadInt32("MoveTo");
                // The returned dataXml is registered with the disposer straight after the call,
                // before any reply field is written.
                __result = ((IContractItemService)(__Instance)).SortItem(itemID, templateID, MoveTo, out errMsg, out dataXml);
                __ObjectDisposer1.Add(dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "SortItem");
                __Message.WriteBoolean("Result", __result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.WriteUtf8String("dataXml", dataXml);
                __Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally {
                __ObjectDisposer1.Dispose();
            }
        }
        
        /// <summary>
        /// Reads tid as an ANSI string and itemID as an integer, and returns Result and errMsg. The
        /// operation name "DelateItemVar" must be used exactly as written in both the call and the
        /// reply header.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public static void Invoke_DelateItemVar(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string tid;
            int itemID;
            bool __result;
            string errMsg;
            tid = __Message.ReadAnsiString("tid");
            itemID = __Message.ReadInt32("itemID");
            __result = ((IContractItemService)(__Instance)).DelateItemVar(tid, itemID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractItemService", "DelateItemVar");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }
    
    /// <summary>
    /// Lets the SDK obtain service instances through CreateInstance. The class has no fields, so it
    /// keeps nothing between instances.
    /// </summary>
    [global::RemObjects.SDK.ActivatorAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
    public class ContractItemService_Activator : global::RemObjects.SDK.Server.ServiceActivator {
        
        /// <summary>
        /// Empty because the activator keeps no state.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public ContractItemService_Activator() {
        }
        
        /// <summary>
        /// Returns the instance as IROService. Each invoker later casts that instance to
        /// IContractItemService, so ContractItemService has to implement both interfaces.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROSDKTool", "11.5.1508.2401")]
        public override global::RemObjects.SDK.IROService CreateInstance() {
            // A new object is built on every call, so one instance holds no state left over from
            // an earlier instance.
            return new global::MinoLix.FormatDraft.ContractItemService();
        }
    }
}
