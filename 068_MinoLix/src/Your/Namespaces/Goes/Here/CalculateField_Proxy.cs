/*
 * Client proxy for the CalculateField service. The constructors pass a message and channel, or a
 * remote service, to the RemObjects proxy base. Calculate sends its arguments and waits for the
 * reply, then returns the Result flag and fills ErrMsg from the response.
 */
#pragma warning disable 1591

namespace Your.Namespaces.Goes.Here
{
  using RemObjects.SDK;
  
  
  public class CalculateField_Proxy : RemObjects.SDK.Proxy, ICalculateField, RemObjects.SDK.IROService
  {
    
    public CalculateField_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel)
    {
    }
    
    public CalculateField_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    public CalculateField_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
        base(aRemoteService)
    {
    }
    
    public CalculateField_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName)
    {
    }
    

    /// <summary>
    /// Returns the name of the interface (contract) to be exposed by this class
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "CalculateField";
    }
    

    public virtual bool Calculate(string GUID, int GNID, string KeyFieldName, string KeyFieldVal, out string ErrMsg)
    {
      // Call order matters: initialize, write parameters in contract order, finalize, dispatch,
      // then read Result and ErrMsg. The library name NewLibrary and the interface name must match
      // what the server registers.
      __Message.InitializeRequestMessage(__ClientChannel,  "NewLibrary", __GetActiveInterfaceName(), "Calculate");
      __Message.@WriteAnsiString("GUID", GUID);
      __Message.@WriteInt32("GNID", GNID);
      __Message.@WriteAnsiString("KeyFieldName", KeyFieldName);
      __Message.@WriteAnsiString("KeyFieldVal", KeyFieldVal);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.@ReadBoolean("Result");
      ErrMsg = __Message.@ReadAnsiString("ErrMsg");
      // Clearing the message prepares it for the next call through this proxy.
      __Message.Clear();
      return __Result;
    }

  }
}
#pragma warning restore 1591
