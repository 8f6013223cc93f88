/*
 * Client-side access to the remote UserInfoService. UserInfoService_Proxy turns each method into a
 * request and response round trip. It writes userID into the message under the NewLibrary library
 * name, dispatches it on the client channel, reads dataXml and errMsg back, then clears the
 * message. CoUserInfoService only wraps the proxy constructors so callers receive an
 * IUserInfoService.
 */
namespace MinoLix.ContractManager {
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using RemObjects.SDK;
  using RemObjects.SDK.Types;


  public class UserInfoService_Proxy : Proxy, IUserInfoService, IROService {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserInfoService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel) {
    }
    
    /// <summary>
    /// aOverrideInterfaceName lets the caller send requests under another interface name instead of
    /// the one from __GetInterfaceName.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserInfoService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName) {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserInfoService_Proxy(IRemoteService aRemoteService) : 
        base(aRemoteService) {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserInfoService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName) {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName() {
      // The default interface name used in requests when no override was given.
      return "UserInfoService";
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Load(string userID, out string dataXml, out string errMsg) {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "Load");
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      // Sends the request and waits for the reply, which arrives in the same message object, so
      // the reads must follow this call.
      __ClientChannel.Dispatch(__Message);
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Resets the shared message so the next call on this proxy starts clean.
      __Message.Clear();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void LoadPopedomOperate(string userID, out string dataXml, out string errMsg) {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "LoadPopedomOperate");
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void LoadSysEMPersonalityConfig(string userID, out string dataXml, out string errMsg) {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "LoadSysEMPersonalityConfig");
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void LoadEMSearchPersonalityConfig(string userID, out string dataXml, out string errMsg) {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "LoadEMSearchPersonalityConfig");
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
    }
  }
  
  public class CoUserInfoService {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IUserInfoService Create(IMessage aMessage, IClientChannel aClientChannel) {
      return (new UserInfoService_Proxy(aMessage, aClientChannel));
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IUserInfoService Create(IRemoteService aRemoteService) {
      return (new UserInfoService_Proxy(aRemoteService));
    }
  }
}
