/*
 * Server-side dispatch for UserInfoService. Each static Invoke_ method reads "userID" from the
 * incoming message, calls the matching IUserInfoService method on the service instance, then
 * reinitializes the same message as the response. Every response carries only "dataXml" and
 * "errMsg", and nothing else from the call is written. UserInfoService_Activator supplies a new
 * UserInfoService instance for these invokers to call.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.ContractManager
{
  //Invoker
  [Invoker]
  public class UserInfoService_Invoker : Invoker
  {
    [MethodImpl(MethodImplOptions.NoInlining)]public UserInfoService_Invoker() : base()
    {
    }


    [MethodImpl(MethodImplOptions.NoInlining)]public static void Invoke_Load(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      string userID;
      string dataXML;
      string errMsg;
      // The request must contain a field named "userID"; it is the only argument read.
      userID = __Message.ReadAnsiString("userID");
      ((IUserInfoService) __Instance).Load(userID, out dataXML, out errMsg);
      // The response is initialized only after the call, reusing the request message, with library
      // "NewLibrary", interface "UserInfoService" and the method name.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "UserInfoService", "Load");
      // The field is written as "dataXml" although the local is dataXML, so a client must read
      // that exact name.
      __Message.WriteAnsiString("dataXml", dataXML);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      // roDefault is the response option set on every invoker here.
      __oResponseOptions = ResponseOptions.roDefault;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]public static void Invoke_LoadPopedomOperate(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      string userID;
      string dataXML;
      string errMsg;
      // Same read-call-respond sequence as Invoke_Load, for LoadPopedomOperate.
      userID = __Message.ReadAnsiString("userID");
      ((IUserInfoService) __Instance).LoadPopedomOperate(userID, out dataXML, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "UserInfoService", "LoadPopedomOperate");
      __Message.WriteAnsiString("dataXml", dataXML);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]public static void Invoke_LoadSysEMPersonalityConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      string userID;
      string dataXML;
      string errMsg;
      // Same sequence again, for LoadSysEMPersonalityConfig.
      userID = __Message.ReadAnsiString("userID");
      ((IUserInfoService) __Instance).LoadSysEMPersonalityConfig(userID, out dataXML, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "UserInfoService", "LoadSysEMPersonalityConfig");
      __Message.WriteAnsiString("dataXml", dataXML);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]public static void Invoke_LoadEMSearchPersonalityConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      string userID;
      string dataXML;
      string errMsg;
      // Same sequence again, for LoadEMSearchPersonalityConfig.
      userID = __Message.ReadAnsiString("userID");
      ((IUserInfoService) __Instance).LoadEMSearchPersonalityConfig(userID, out dataXML, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "UserInfoService", "LoadEMSearchPersonalityConfig");
      __Message.WriteAnsiString("dataXml", dataXML);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
  }
  //Activator
  [RemObjects.SDK.Activator]
  public class UserInfoService_Activator : ServiceActivator
  {
    #region Constructor, Destructor

    [MethodImpl(MethodImplOptions.NoInlining)]public UserInfoService_Activator()
    {
    }
    #endregion

    /// <summary>
    /// Each call creates a new UserInfoService, so instances hold no state shared between
    /// activations.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public override RemObjects.SDK.IROService CreateInstance()
    {
      return new UserInfoService();
    }
  }
}
