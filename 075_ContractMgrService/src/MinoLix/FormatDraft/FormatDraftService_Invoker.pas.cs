/*
 * Dispatches remote calls on the DraftUrlCheckService interface of FormatDraftService through the
 * RemObjects SDK. Each static stub reads the strGUID argument where one is expected and casts the
 * supplied service instance to IDraftUrlCheckService. It then calls the matching method and
 * reinitializes the same message as the reply, carrying Result, any data string and errMsg, before
 * finalizing it.
 */
namespace MinoLix.FormatDraft
{
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;
  /// <summary>
  /// The class holds no state: every member is a static stub, and a call touches only the message
  /// and the service instance passed in.
  /// </summary>
  [InvokerAttribute()]
  public class DraftUrlCheckService_Invoker : Invoker
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DraftUrlCheckService_Invoker() : 
        base()
    {
    }
    /// <summary>
    /// Reads strGUID and passes it to RecordContractDraftUrlSign. The reply holds only Result and
    /// errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_RecordContractDraftUrlSign(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __strGUID;
      bool __Result;
      System.String __errMsg;
      // Read before InitializeResponseMessage, because that call reuses this message for the
      // reply.
      __strGUID = __Message.ReadAnsiString("strGUID");
      __Result = ((IDraftUrlCheckService)__Instance).RecordContractDraftUrlSign(__strGUID, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftUrlCheckService", "RecordContractDraftUrlSign");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Takes the same strGUID input, but the reply also carries the dataXml string from
    /// GetContractDraftUrlValidateInfo, written between Result and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetContractDraftUrlValidateInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __strGUID;
      bool __Result;
      System.String __dataXml;
      System.String __errMsg;
      __strGUID = __Message.ReadAnsiString("strGUID");
      __Result = ((IDraftUrlCheckService)__Instance).GetContractDraftUrlValidateInfo(__strGUID, out __dataXml, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftUrlCheckService", "GetContractDraftUrlValidateInfo");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", __dataXml);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Takes strGUID like the record stub and returns Result and errMsg from
    /// LogoutContractDraftSign.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_LogoutContractDraftSign(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __strGUID;
      bool __Result;
      System.String __errMsg;
      __strGUID = __Message.ReadAnsiString("strGUID");
      __Result = ((IDraftUrlCheckService)__Instance).LogoutContractDraftSign(__strGUID, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftUrlCheckService", "LogoutContractDraftSign");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Takes no arguments, so nothing is read from the request and the request supplies nothing to
    /// narrow the call. The reply reports Result and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_DeleteExpireContractDraftValidateUrl(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      bool __Result;
      System.String __errMsg;
      __Result = ((IDraftUrlCheckService)__Instance).DeleteExpireContractDraftValidateUrl(out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftUrlCheckService", "DeleteExpireContractDraftValidateUrl");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
  }
}
