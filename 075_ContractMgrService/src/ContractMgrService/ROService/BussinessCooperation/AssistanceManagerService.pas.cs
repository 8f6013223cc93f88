/*
 * Exposes AssistanceManagerService to RemObjects SDK clients. The activator builds the
 * AssistanceManagerService instance the server calls, and each static Invoke_ method on the
 * invoker turns one incoming message into one call on that instance. An Invoke_ method reads its
 * named request fields, casts the instance to IAssistanceManagerService, and calls the matching
 * method. It then reuses the same message object as the response, writing Result first and each
 * out value after it. All six methods follow this shape and end with roDefault response options.
 */
namespace ContractMgrService.ROService.BussinessCooperation
{
  using System;
  using RemObjects.SDK.Server;
  using RemObjects.SDK;

  /// <summary>
  /// Holds one static Invoke_ method per remote operation, each pairing a message's named fields
  /// with the matching IAssistanceManagerService method.
  /// </summary>
  [Invoker()]
  public class AssistanceManagerService_Invoker : RemObjects.SDK.Server.Invoker
  {
  
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public AssistanceManagerService_Invoker() : 
            base()
    {
    }

    /// <summary>
    /// Answers the HasCooperated call: three response fields, Result, isCooperated and errMsg, go
    /// back to the caller in that order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_HasCooperated(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      // The quoted names are the wire keys, so they must match what the client writes; renaming
      // one here without the client breaks the call.
      string num = __Message.ReadAnsiString("num");
      bool Result;
      bool isCooperated;
      string errMsg;
      // The cast throws InvalidCastException if the activator's instance does not implement
      // IAssistanceManagerService. Out values left by the service are written back whether Result
      // is true or false.
      Result = ((IAssistanceManagerService)(__Instance)).HasCooperated(num, out isCooperated, out errMsg);
      // Every request field is read before this call, because from here on the same message object
      // is being built as the response.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "AssistanceManagerService", "AssistanceManagerService", "HasCooperated");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteBoolean("isCooperated", isCooperated);
      // errMsg is sent in every response, so a caller should check Result rather than rely on
      // errMsg alone.
      __Message.WriteAnsiString("errMsg", errMsg);
      // The response is complete only after FinalizeMessage, so any added Write call has to come
      // before it.
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_ModifyPopedom(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      string sourceID = __Message.ReadAnsiString("sourceID");
      // funId is read as a 32-bit integer here, while GetAssistancePopedomData reads its funId as
      // an ANSI string, so the client must send a different type for each method.
      int funId = __Message.ReadInt32("funId");
      string shareManID = __Message.ReadAnsiString("shareManID");
      string popedom = __Message.ReadAnsiString("popedom");
      bool Result;
      string errMsg;
      Result = ((IAssistanceManagerService)(__Instance)).ModifyPopedom(sourceID, funId, shareManID, popedom, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "AssistanceManagerService", "AssistanceManagerService", "ModifyPopedom");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
  
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetAssistanceManList(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      string num = __Message.ReadAnsiString("num");
      bool Result;
      string dataXml;
      string errMsg;
      // dataXml is passed through as text: the invoker neither parses nor checks the XML the
      // service returns.
      Result = ((IAssistanceManagerService)(__Instance)).GetAssistanceManList(num, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "AssistanceManagerService", "AssistanceManagerService", "GetAssistanceManList");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetAssistancePopedomData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      string sourceID = __Message.ReadAnsiString("sourceID");
      // Read as a string, unlike the Int32 funId in ModifyPopedom.
      string funId = __Message.ReadAnsiString("funId");
      string shareManID = __Message.ReadAnsiString("shareManID");
      bool Result;
      string dataXml;
      string errMsg;
      Result = ((IAssistanceManagerService)(__Instance)).GetAssistancePopedomData(sourceID, funId, shareManID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "AssistanceManagerService", "AssistanceManagerService", "GetAssistancePopedomData");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
  
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_HasChecked(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      string num = __Message.ReadAnsiString("num");
      bool Result;
      bool isChecked;
      string errMsg;
      Result = ((IAssistanceManagerService)(__Instance)).HasChecked(num, out isChecked, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "AssistanceManagerService", "AssistanceManagerService", "HasChecked");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteBoolean("isChecked", isChecked);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_HasReaded(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      string num = __Message.ReadAnsiString("num");
      bool Result;
      bool isReaded;
      string errMsg;
      // Same pattern as HasChecked and HasCooperated: one num in; Result, a flag and errMsg out.
      Result = ((IAssistanceManagerService)(__Instance)).HasReaded(num, out isReaded, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "AssistanceManagerService", "AssistanceManagerService", "HasReaded");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteBoolean("isReaded", isReaded);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }

  }

  /// <summary>
  /// Supplies the service object that the invoker's static methods cast and call.
  /// </summary>
  [Activator()]
  public class AssistanceManagerService_Activator : RemObjects.SDK.Server.ServiceActivator
  {
  
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public AssistanceManagerService_Activator() : 
            base()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override RemObjects.SDK.IROService CreateInstance()
    {
      // Each call of CreateInstance returns a fresh AssistanceManagerService rather than a shared
      // one.
      return new AssistanceManagerService();
    }
  
  }

}
