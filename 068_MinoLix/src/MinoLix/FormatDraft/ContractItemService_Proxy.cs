// Implements the client channel-side proxy class for ContractItemService.

using RemObjects.SDK;
#pragma warning disable 108

namespace MinoLix.FormatDraft
{
  /// <summary>
  /// Client-side proxy in which each public method turns one call into a single request/response
  /// round trip, using the message and channel held by the Proxy base class. Every method runs the
  /// same steps in the same order: initialize the request, write the inputs by name, finalize,
  /// dispatch, read Result and then the out values, and clear the message. The one message object
  /// is reused by every call on an instance, so a call has to complete before the next one starts
  /// writing into it.
  /// </summary>
  public class ContractItemService_Proxy : Proxy, IContractItemService // proxy class
  {
    /// <summary>
    /// The given message and channel are kept by the base class and serve every later call on this
    /// instance.
    /// </summary>
    public ContractItemService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    {
    }

    /// <summary>
    /// The override name goes to the base class; requests are built with __GetActiveInterfaceName
    /// rather than the constant below, so a name given here can stand in for "ContractItemService".
    /// </summary>
    public ContractItemService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }

    /// <summary>
    /// The message and channel come from the remote service object instead of being passed in
    /// separately.
    /// </summary>
    public ContractItemService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
    {
    }

    public ContractItemService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {
    }

    /// <summary>
    /// Default interface name written into requests when no override name was given at
    /// construction.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "ContractItemService";
    }
    public virtual bool UpdateTemplateItemPart(string TemolateID, int itemID, int ID, string ItemPartType, string ItemPartContent, int VarCode, string itemType, bool bolNewPara, out string errMsg)
    {
      // Every request in this class names the service "FormatDraftService". The interface part
      // comes from the active interface name, and the last argument is the remote method name,
      // which must match the server's method name exactly for the call to be routed.
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "UpdateTemplateItemPart");
      // The field is written under the name "TemolateID", spelled as in this signature, while
      // AddTemplateItemPart writes "TemplateID". Writes are keyed by these strings, so a renamed
      // string changes what the request carries.
      base.__Message.WriteAnsiString("TemolateID", TemolateID);
      base.__Message.WriteInt32("itemID", itemID);
      base.__Message.WriteInt32("ID", ID);
      base.__Message.WriteAnsiString("ItemPartType", ItemPartType);
      // ItemPartContent is written as an ANSI string in this method, while AddTemplateItemPart
      // writes the same field with WriteUtf8String. The two methods therefore encode the content
      // differently on the wire.
      base.__Message.WriteAnsiString("ItemPartContent", ItemPartContent);
      base.__Message.WriteInt32("VarCode", VarCode);
      base.__Message.WriteAnsiString("itemType", itemType);
      base.__Message.WriteBoolean("bolNewPara", bolNewPara);
      // Finalizing has to follow the last write and come before Dispatch, so the request is
      // complete when it is sent.
      base.__Message.FinalizeMessage();
	  // Dispatch sends the request and loads the response into the same message object, which is
	  // why the reads below go back to __Message.
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      // The server's boolean Result becomes the return value. errMsg is read whatever Result is,
      // so the caller receives it on success as well as on failure.
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      // Clearing resets the shared message, so the next call on this proxy starts from an empty
      // request.
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool AddTemplateItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent, int VarCode, string ItemType, bool bolNewPara, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "AddTemplateItemPart");
      base.__Message.WriteInt32("ItemID", ItemID);
      base.__Message.WriteAnsiString("TemplateID", TemplateID);
      base.__Message.WriteAnsiString("ItemPartType", ItemPartType);
      // In this request only ItemPartContent is written as UTF-8; the IDs, type strings and
      // template ID stay ANSI.
      base.__Message.WriteUtf8String("ItemPartContent", ItemPartContent);
      base.__Message.WriteInt32("VarCode", VarCode);
      base.__Message.WriteAnsiString("ItemType", ItemType);
      base.__Message.WriteBoolean("bolNewPara", bolNewPara);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool SortTemplateItemPart(int ItemID, string TemplateID, int ID, int MoveTo, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "SortTemplateItemPart");
      base.__Message.WriteInt32("ItemID", ItemID);
      base.__Message.WriteAnsiString("TemplateID", TemplateID);
      base.__Message.WriteInt32("ID", ID);
      // MoveTo is sent as a plain Int32 with no range check here, so any value, negative ones
      // included, reaches the server unchanged.
      base.__Message.WriteInt32("MoveTo", MoveTo);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool DeleteTemplateItemPart(int ID, string templateID, out string errMsg)
    {
      // A delete is identified by the pair ID and templateID; neither is checked before sending.
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "DeleteTemplateItemPart");
      base.__Message.WriteInt32("ID", ID);
      base.__Message.WriteAnsiString("templateID", templateID);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool GetItemByTid(string tid, out string errMsg, out string dataXml)
    {
      // Besides Result and errMsg, this lookup returns data through dataXml.
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetItemByTid");
      base.__Message.WriteAnsiString("tid", tid);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
	  // dataXml is read as UTF-8 after errMsg, the same order and encoding used by most of the
	  // getters in this class.
	  dataXml = base.__Message.ReadUtf8String("dataXml");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool AddItem(string itemName, string templateID, string itemType, string itemDuty, int itemNumber, bool TableJoin, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "AddItem");
      // itemName is written as UTF-8 here, while UpdateItem writes itemName as an ANSI string.
      base.__Message.WriteUtf8String("itemName", itemName);
      base.__Message.WriteAnsiString("templateID", templateID);
      base.__Message.WriteAnsiString("itemType", itemType);
      base.__Message.WriteAnsiString("itemDuty", itemDuty);
      // itemNumber and TableJoin travel as Int32 and Boolean; the proxy passes them through
      // without changing them.
      base.__Message.WriteInt32("itemNumber", itemNumber);
      base.__Message.WriteBoolean("TableJoin", TableJoin);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool GetItemType(int id, string templateID, out string errMsg, out string dataXml)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetItemType");
      base.__Message.WriteInt32("id", id);
      base.__Message.WriteAnsiString("templateID", templateID);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
	  dataXml = base.__Message.ReadUtf8String("dataXml");
      base.__Message.Clear();
      return __Result;
    }

    /// <summary>
    /// tid is an int in this method and is written with WriteInt32, while GetItemByTid and
    /// GetItemPartTid take a string tid and write it as ANSI.
    /// </summary>
    public virtual bool GetIPartTid(int tid, out string errMsg, out string dataXml)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetIPartTid");
      base.__Message.WriteInt32("tid", tid);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
	  dataXml = base.__Message.ReadUtf8String("dataXml");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool DeleteItem(int ID, string templateID, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "DeleteItem");
      // Same ID plus templateID pair as DeleteTemplateItemPart, sent under the remote method name
      // "DeleteItem".
      base.__Message.WriteInt32("ID", ID);
      base.__Message.WriteAnsiString("templateID", templateID);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool GetItemPartTid(string tid, out string errMsg, out string dataXml)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetItemPartTid");
      // tid is written as an ANSI string; the result comes back in dataXml as in GetItemByTid.
      base.__Message.WriteAnsiString("tid", tid);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
	  dataXml = base.__Message.ReadUtf8String("dataXml");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool GetPartID(int id, string templateID, out string errMsg, out string dataXml)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetPartID");
      // id goes out as Int32 and templateID as ANSI, the same pair of inputs that GetItemType
      // sends.
      base.__Message.WriteInt32("id", id);
      base.__Message.WriteAnsiString("templateID", templateID);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
	  dataXml = base.__Message.ReadUtf8String("dataXml");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool AddFreeTableTermDetail(int termID, string termDetail, int Order, string contractTempletID, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "AddFreeTableTermDetail");
      base.__Message.WriteInt32("termID", termID);
      // termDetail is written as ANSI, and Order follows it as an Int32 under the field name
      // "Order".
      base.__Message.WriteAnsiString("termDetail", termDetail);
      base.__Message.WriteInt32("Order", Order);
      base.__Message.WriteAnsiString("contractTempletID", contractTempletID);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool UpdateFreeTableTermDetai(int varID, string NewParam, int Order, out string errMsg)
    {
      // The remote method name "UpdateFreeTableTermDetai" is sent exactly as written, so it has to
      // match the server's name character for character.
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "UpdateFreeTableTermDetai");
      base.__Message.WriteInt32("varID", varID);
      base.__Message.WriteAnsiString("NewParam", NewParam);
      base.__Message.WriteInt32("Order", Order);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    /// <summary>
    /// The single input is varID; the request carries the remote method name
    /// "DeleteFreeTableTermDetai" as spelled.
    /// </summary>
    public virtual bool DeleteFreeTableTermDetai(int varID, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "DeleteFreeTableTermDetai");
      base.__Message.WriteInt32("varID", varID);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool GetFreeTableTermDetail(int termID, string contractTempletID, out string errMsg, out string dataXml)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetFreeTableTermDetail");
      base.__Message.WriteInt32("termID", termID);
      base.__Message.WriteAnsiString("contractTempletID", contractTempletID);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
	  // This getter reads dataXml with ReadAnsiString, while the other getters in this class read
	  // dataXml as UTF-8.
	  dataXml = base.__Message.ReadAnsiString("dataXml");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool UpdateItem(int itemID, string itemName, int itemNumber, bool TableJoin, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "UpdateItem");
      base.__Message.WriteInt32("itemID", itemID);
      // itemName is written as ANSI here, while AddItem writes it as UTF-8.
      base.__Message.WriteAnsiString("itemName", itemName);
      base.__Message.WriteInt32("itemNumber", itemNumber);
      base.__Message.WriteBoolean("TableJoin", TableJoin);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool GetContraftDraftItem(string templateID, string openType, out string dataXml, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetContraftDraftItem");
      base.__Message.WriteAnsiString("templateID", templateID);
      base.__Message.WriteAnsiString("openType", openType);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      // Outputs are read in signature order, dataXml before errMsg, which is the reverse of the
      // order the other getters here use.
      __Result = base.__Message.ReadBoolean("Result");
	  dataXml = base.__Message.ReadUtf8String("dataXml");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool GetMaxItemNumber(string templateID, out int maxSn, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetMaxItemNumber");
      base.__Message.WriteAnsiString("templateID", templateID);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  // maxSn is an Int32 read between Result and errMsg, following the order of the out
	  // parameters in the signature.
	  maxSn = base.__Message.ReadInt32("maxSn");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool SortItem(int itemID, string templateID, int MoveTo, out string errMsg, out string dataXml)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "SortItem");
      base.__Message.WriteInt32("itemID", itemID);
      base.__Message.WriteAnsiString("templateID", templateID);
      base.__Message.WriteInt32("MoveTo", MoveTo);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
	  // Besides the move, the response carries dataXml, read as UTF-8 after errMsg.
	  dataXml = base.__Message.ReadUtf8String("dataXml");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool DelateItemVar(string tid, int itemID, out string errMsg)
    {
      // The remote method name "DelateItemVar" is sent as spelled; tid goes out as ANSI and itemID
      // as Int32.
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "DelateItemVar");
      base.__Message.WriteAnsiString("tid", tid);
      base.__Message.WriteInt32("itemID", itemID);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }
  }
}
