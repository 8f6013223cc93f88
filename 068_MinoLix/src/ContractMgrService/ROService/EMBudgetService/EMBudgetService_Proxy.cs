/*
 * Client-side proxy that turns each IEMBudgetService call into a RemObjects SDK request message
 * and sends it over the client channel. Every method follows the same sequence on the inherited
 * __Message. It initializes the message with service EMBudget, the active interface name and the
 * method name, then writes the arguments by name and finalizes. It then dispatches, reads Result
 * and the out values by name, and clears the message. The reads only work after the dispatch,
 * because they take their values from the reply held in that same message.
 */
using ContractMgrService.ROService.EMBudgetService;

using RemObjects.SDK;

namespace ContractMgrService.ROService.EMBudgetService
{
  /// <summary>
  /// Client proxy for the IEMBudgetService service.
  /// </summary>
  public class EMBudgetService_Proxy : Proxy, IEMBudgetService
  {
    #region IEMBudgetService

    public EMBudgetService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) {}
    public EMBudgetService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {}

    public EMBudgetService_Proxy(IRemoteService aRemoteService) : base(aRemoteService) {}
    public EMBudgetService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {}

    /// <summary>
    /// Default interface name. The request uses __GetActiveInterfaceName, which the constructors
    /// taking aOverrideInterfaceName can point at another name.
    /// </summary>
    protected override string __GetInterfaceName() { return "EMBudgetService"; }

    
    public virtual bool CalcStatFromMaster(int schemaId, string keyFieldValue, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "EMBudget", __GetActiveInterfaceName(), "CalcStatFromMaster");
      __Message.WriteInt32("schemaId", schemaId);
      __Message.WriteAnsiString("keyFieldValue", keyFieldValue);
      __Message.FinalizeMessage();
      // Dispatch sends the request and leaves the reply in __Message. The reads below must
      // therefore come after it and use the names the server wrote.
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clear empties the message once the reply is read, ready for the next call on this proxy.
      __Message.Clear();
      return __result;
    }
    
    

    public virtual bool CalcStatFromControlled(int schemaId, int controlledGNID, string dictStr, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "EMBudget", __GetActiveInterfaceName(), "CalcStatFromControlled");
      __Message.WriteInt32("schemaId", schemaId);
      __Message.WriteInt32("controlledGNID", controlledGNID);
      __Message.WriteAnsiString("dictStr", dictStr);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    
    

    public virtual bool GetButtonInfos(int gnid, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "EMBudget", __GetActiveInterfaceName(), "GetButtonInfos");
      __Message.WriteInt32("gnid", gnid);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    
    

    /// <summary>
    /// GetOperatorMode has no out parameters, so only Result is read from the reply.
    /// </summary>
    public virtual bool GetOperatorMode(int funId)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "EMBudget", __GetActiveInterfaceName(), "GetOperatorMode");
      __Message.WriteInt32("funId", funId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __result;
    }
    
    

    public virtual bool CheckedBudgetControlled(int masterFunId, string masterData, string EditMode, int OperatorMode, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "EMBudget", __GetActiveInterfaceName(), "CheckedBudgetControlled");
      __Message.WriteInt32("masterFunId", masterFunId);
      __Message.WriteAnsiString("masterData", masterData);
      __Message.WriteAnsiString("EditMode", EditMode);
      __Message.WriteInt32("OperatorMode", OperatorMode);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    
    
    #endregion
  }
}
