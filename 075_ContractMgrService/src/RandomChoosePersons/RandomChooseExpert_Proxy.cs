using System;
using RemObjects.SDK;


namespace RandomChoosePersons
{
  /// <summary>
  /// Client-side proxy class for our service to access it. 
  /// </summary>
  public class RandomChooseExpert_Proxy : Proxy, IRandomChooseExpert
  {
    /// <summary>
    /// Constructs a new instance of "RandomChooseExpert_Proxy" that binds to a server via channel (with a given proxy and interface name).
    /// </summary> 
    public RandomChooseExpert_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    {
    }

    /// <summary>
    /// Constructs a new instance of "RandomChooseExpert_Proxy" that binds to a server via channel (with a given proxy and an OVERRIDEN interface name).
    /// </summary> 
    public RandomChooseExpert_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Constructs a new instance of "RandomChooseExpert_Proxy" that calls services via a given message as a carrier, using aService proxy instance. 
    /// </summary> 
    public RandomChooseExpert_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
    {
    }

    /// <summary>
    /// Constructs a new instance of "RandomChooseExpert_Proxy" that calls services via a given message as a carrier, using aService proxy instance, and OVERRIDDEN interface name. 
    /// </summary> 
    public RandomChooseExpert_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {
    }

    /// <summary>
    /// Interface name used when no override name is passed to the constructor.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "RandomChooseExpert";
    }


    /// <summary>
    /// Service implementation 'GetExpertByGroup'
    /// </summary>
    /// <param name="dataXml">out System.String</param>	
    /// <param name="errMsg">out System.String</param>	
    /// <returns>System.Boolean</returns>
    public virtual bool GetExpertByGroup(out string dataXml, out string errMsg)
    {
      // Neither call sends any parameters; the request carries only the service and method names.
      __Message.InitializeRequestMessage(__ClientChannel, "RandomChooseExpertService", __GetActiveInterfaceName(), "GetExpertByGroup");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Reply fields are read in the order Result, dataXml, errMsg, which must match the server's
      // write order.
      System.Boolean vResult = __Message.ReadBoolean("Result");
   
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing the message lets the same proxy reuse it for its next call.
      __Message.Clear();
      return vResult;
    }

    /// <summary>
    /// Service implementation 'GetExpertList'
    /// </summary>
    /// <param name="dataXml">out System.String</param>	
    /// <param name="errMsg">out System.String</param>	
    /// <returns>System.Boolean</returns>
    public virtual bool GetExpertList(out string dataXml, out string errMsg)
    {
      // Same call shape as GetExpertByGroup, apart from the method name.
      __Message.InitializeRequestMessage(__ClientChannel, "RandomChooseExpertService", __GetActiveInterfaceName(), "GetExpertList");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      System.Boolean vResult = __Message.ReadBoolean("Result");
   
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return vResult;
    }
  }

  /// <summary>
  /// Factory that hands out the proxy as IRandomChooseExpert so callers depend only on the
  /// interface.
  /// </summary>
  public class CoRandomChooseExpert
  {
    public static IRandomChooseExpert Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) 
    {
      return (IRandomChooseExpert) new RandomChooseExpert_Proxy(aMessage, aClientChannel);
    }

    public static IRandomChooseExpert Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return (IRandomChooseExpert) new RandomChooseExpert_Proxy(aRemoteService);
    }
  }

}
