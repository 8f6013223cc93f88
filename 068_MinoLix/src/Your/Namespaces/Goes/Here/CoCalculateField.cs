#pragma warning disable 1591

namespace Your.Namespaces.Goes.Here
{
  using RemObjects.SDK;
  
  
  ///<summary>
  ///Class to Create the Interface Proxy for the IROService
  ///</summary>
  public class CoCalculateField
  {
    
    ///<summary>
    ///Method to Create a Proxy class using IMessage
    ///</summary>
    public static ICalculateField Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      // Returns the interface, so callers do not depend on the proxy type.
      return new CalculateField_Proxy(aMessage, aClientChannel);
    }
    
    ///<summary>
    ///Method to Create a Proxy class using IChannel
    ///</summary>
    public static ICalculateField Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      // Takes its message and channel from the given remote service.
      return new CalculateField_Proxy(aRemoteService);
    }
  }
}
#pragma warning restore 1591
