/*
 * Client-side RemObjects SDK proxy for the remote UserInfoService interface, plus a factory that
 * returns it as IUserInfoService. Each of the four calls runs the same sequence on the proxy's
 * message. It initializes a request naming the NewLibrary service, the active interface name and
 * the method, then writes the user ID and finalizes. It dispatches over the client channel, reads
 * the dataXml and errMsg replies, and clears the message. One message object is reused across
 * calls, so a single proxy should not be used for overlapping calls.
 */
using RemObjects.SDK;
namespace MinoLix.ContractManager
{
  public class UserInfoService_Proxy : RemObjects.SDK.Proxy, IUserInfoService
  {
    public UserInfoService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) {}
    /// <summary>
    /// The override-name constructors let the proxy address an interface name other than the
    /// default returned below.
    /// </summary>
    public UserInfoService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {}
    public UserInfoService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) {}
    public UserInfoService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {}
    protected override string __GetInterfaceName()
    {
      // Default interface name used in requests when no override name was given.
      return "UserInfoService";
    }
    
    public virtual void Load(string userID, out string dataXml, out string errMsg)
    {
      // Initialize, write, finalize and dispatch must run in this order; replies can only be read
      // after Dispatch returns.
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "Load");
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Both replies are read by name as ANSI strings, matching how the user ID was written.
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing resets the shared message so the next call starts from an empty request.
      __Message.Clear();
    }
    public virtual void LoadPopedomOperate(string userID, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "LoadPopedomOperate");
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
    }
    public virtual void LoadSysEMPersonalityConfig(string userID, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "LoadSysEMPersonalityConfig");
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
    }
    public virtual void LoadEMSearchPersonalityConfig(string userID, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "LoadEMSearchPersonalityConfig");
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
    }
  }
  
  public class CoUserInfoService
  {
    /// <summary>
    /// Each overload returns a new proxy; nothing is cached between calls.
    /// </summary>
    public static IUserInfoService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new UserInfoService_Proxy(aMessage, aClientChannel);
    }
    public static IUserInfoService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new UserInfoService_Proxy(aRemoteService);
    }
  }
}
