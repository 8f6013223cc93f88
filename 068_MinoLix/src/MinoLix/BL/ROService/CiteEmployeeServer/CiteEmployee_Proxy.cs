/*
 * Client-side RemObjects SDK proxy for the CiteEmployeeService remote interface, plus a factory
 * that returns it typed as ICiteEmployeeService. Each call fills the shared message with the
 * method name and inputs, dispatches it over the client channel, reads the boolean Result and the
 * dataXml and errMsg outputs by name, then clears the message for the next call.
 */
using RemObjects.SDK;
namespace MinoLix.BL.ROService.CiteEmployeeServer
{
  /* Proxy */
  public class CiteEmployeeService_Proxy : RemObjects.SDK.Proxy, ICiteEmployeeService, RemObjects.SDK.IROService
  {
    public CiteEmployeeService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) :
      base(aMessage, aClientChannel)
    {
    }
    
    public CiteEmployeeService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) :
      base(aMessage, aClientChannel, aOverrideInterfaceName) 
    {
    }
    
    public CiteEmployeeService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) :
      base(aRemoteService)
    {
    }
    
    public CiteEmployeeService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) :
      base(aRemoteService, aOverrideInterfaceName)
    {
    }

    /// <summary>
    /// Default interface name used by the base Proxy; the constructors with aOverrideInterfaceName
    /// pass another name to the base instead.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "CiteEmployeeService";
    }

    public virtual bool GetDepartment(out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "CiteEmployeeService", __GetActiveInterfaceName(), "GetDepartment");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Values are read by name, so these names must match the server's parameters: Result, then
      // dataXml and errMsg.
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing after the reads resets the shared message so the next call does not start with
      // this response's data.
      __Message.Clear();
      return __result;
    }

    public virtual bool GetAblePost(out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "CiteEmployeeService", __GetActiveInterfaceName(), "GetAblePost");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    public virtual bool GetCitedEmployeeInfo(string outFieldList, string conditionXml, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "CiteEmployeeService", __GetActiveInterfaceName(), "GetCitedEmployeeInfo");
      // The two inputs are written in declaration order, between initializing and finalizing the
      // request.
      __Message.WriteAnsiString("outFieldList", outFieldList);
      __Message.WriteAnsiString("conditionXml", conditionXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
  }
}
namespace MinoLix.BL.ROService.CiteEmployeeServer
{
  public class CoCiteEmployeeService 
  {
    /// <summary>
    /// Both Create overloads wrap the matching proxy constructor and hide the concrete type behind
    /// the interface.
    /// </summary>
    public static ICiteEmployeeService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return (ICiteEmployeeService)new CiteEmployeeService_Proxy(aMessage, aClientChannel);
    }

    public static ICiteEmployeeService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return (ICiteEmployeeService)new CiteEmployeeService_Proxy(aRemoteService);
    }
  }
}
