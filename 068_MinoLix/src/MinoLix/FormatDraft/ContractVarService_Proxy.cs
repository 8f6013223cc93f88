// Implements the client channel-side proxy class for ContractVarService.

using RemObjects.SDK;
#pragma warning disable 108

namespace MinoLix.FormatDraft
{
  /// <summary>
  /// Client-side proxy for the variable operations, built on the same Proxy base as
  /// ContractItemService_Proxy. Requests still name the service "FormatDraftService", but the
  /// interface defaults to "ContractVarService". Each method initializes the shared message, writes
  /// its inputs, finalizes, dispatches, reads Result and the out values, then clears the message,
  /// so calls on one instance must not overlap.
  /// </summary>
  public class ContractVarService_Proxy : Proxy, IContractVarService // proxy class
  {
    public ContractVarService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    {
    }

    /// <summary>
    /// The override name given here can replace "ContractVarService" as the interface name carried
    /// by each request.
    /// </summary>
    public ContractVarService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }

    /// <summary>
    /// The message and channel are taken from the remote service object.
    /// </summary>
    public ContractVarService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
    {
    }

    public ContractVarService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {
    }

    /// <summary>
    /// Default interface name used when no override name was given at construction.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "ContractVarService";
    }
    /// <summary>
    /// Thirteen inputs are written in a fixed order; apart from ItemID and VarLength as Int32 and
    /// Description as UTF-8, all of them are ANSI strings.
    /// </summary>
    public virtual bool AddTemplateItemVar(string VarName, int ItemID, string TemplateID, string VarType, int VarLength, string InputAlert, string VarProperty, string Select, string DefaultValue, string Description, string StrSelectOptions, string TableName, string ColumnName, out string errMsg, out int dataXml)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "AddTemplateItemVar");
      base.__Message.WriteAnsiString("VarName", VarName);
      base.__Message.WriteInt32("ItemID", ItemID);
      base.__Message.WriteAnsiString("TemplateID", TemplateID);
      base.__Message.WriteAnsiString("VarType", VarType);
      base.__Message.WriteInt32("VarLength", VarLength);
      base.__Message.WriteAnsiString("InputAlert", InputAlert);
      base.__Message.WriteAnsiString("VarProperty", VarProperty);
      base.__Message.WriteAnsiString("Select", Select);
      base.__Message.WriteAnsiString("DefaultValue", DefaultValue);
      // Description is the only UTF-8 field in this request, while UpdateTemplateItemVar writes
      // Description as ANSI.
      base.__Message.WriteUtf8String("Description", Description);
      base.__Message.WriteAnsiString("StrSelectOptions", StrSelectOptions);
      base.__Message.WriteAnsiString("TableName", TableName);
      base.__Message.WriteAnsiString("ColumnName", ColumnName);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
	  // In this method dataXml is an integer and is read with ReadInt32, not as a string.
	  dataXml = base.__Message.ReadInt32("dataXml");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool GetItemPart(int itemID, string itemType, out string errMsg, out string dataXml)
    {
      // itemID goes out as Int32 and itemType as ANSI; the returned dataXml is read as UTF-8.
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetItemPart");
      base.__Message.WriteInt32("itemID", itemID);
      base.__Message.WriteAnsiString("itemType", itemType);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
	  dataXml = base.__Message.ReadUtf8String("dataXml");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool GetTemplateItemVarID(int varID, string templateID, out string errMsg, out string dataXml)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetTemplateItemVarID");
      // The variable is looked up by varID together with templateID; its data comes back in
      // dataXml.
      base.__Message.WriteInt32("varID", varID);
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
    /// varID is written first, followed by the same thirteen fields in the same order as
    /// AddTemplateItemVar; unlike that method, no value is returned besides Result and errMsg.
    /// </summary>
    public virtual bool UpdateTemplateItemVar(int varID, string VarName, int ItemID, string TemplateID, string VarType, int VarLength, string InputAlert, string VarProperty, string Select, string DefaultValue, string Description, string StrSelectOptions, string TableName, string ColumnName, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "UpdateTemplateItemVar");
      base.__Message.WriteInt32("varID", varID);
      base.__Message.WriteAnsiString("VarName", VarName);
      base.__Message.WriteInt32("ItemID", ItemID);
      base.__Message.WriteAnsiString("TemplateID", TemplateID);
      base.__Message.WriteAnsiString("VarType", VarType);
      base.__Message.WriteInt32("VarLength", VarLength);
      base.__Message.WriteAnsiString("InputAlert", InputAlert);
      base.__Message.WriteAnsiString("VarProperty", VarProperty);
      base.__Message.WriteAnsiString("Select", Select);
      base.__Message.WriteAnsiString("DefaultValue", DefaultValue);
      // Description is written as ANSI here, where AddTemplateItemVar uses UTF-8.
      base.__Message.WriteAnsiString("Description", Description);
      base.__Message.WriteAnsiString("StrSelectOptions", StrSelectOptions);
      base.__Message.WriteAnsiString("TableName", TableName);
      base.__Message.WriteAnsiString("ColumnName", ColumnName);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool GetVarList(int itemID, string tid, out string errMsg, out string dataXml)
    {
      // The list is selected by itemID and the string tid, and is returned as UTF-8 text in
      // dataXml.
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetVarList");
      base.__Message.WriteInt32("itemID", itemID);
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

    public virtual bool GetMaxVarID(int itemID, string tid, out int varID, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "GetMaxVarID");
      base.__Message.WriteInt32("itemID", itemID);
      base.__Message.WriteAnsiString("tid", tid);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  // varID is read before errMsg, following the order of the out parameters in the signature.
	  varID = base.__Message.ReadInt32("varID");
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }

    public virtual bool UpdateVarListValue(string draftID, int GNID, string varListValue, out string errMsg)
    {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "FormatDraftService", base.__GetActiveInterfaceName(), "UpdateVarListValue");
      // draftID and varListValue are written as ANSI strings, with GNID as an Int32 between them.
      base.__Message.WriteAnsiString("draftID", draftID);
      base.__Message.WriteInt32("GNID", GNID);
      base.__Message.WriteAnsiString("varListValue", varListValue);
      base.__Message.FinalizeMessage();
	  base.__ClientChannel.Dispatch(base.__Message);
      bool __Result;
      __Result = base.__Message.ReadBoolean("Result");
	  // errMsg is read after Result whatever Result is, then the shared message is cleared for the
	  // next call.
	  errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return __Result;
    }
  }
}
