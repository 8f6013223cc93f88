/*
 * Server-side counterpart of the BizHandOver client calls. Each static Invoke_ method reads the
 * request fields by name from the incoming message, casts the service instance to
 * IBizHandOverRemService and calls the matching method. It then turns the same message object into
 * the response, writing Result, outStr and ErrMsg, and sets default response options. All request
 * fields are read before InitializeResponseMessage, since the response is written into the message
 * the request was read from.
 */
namespace MinoLix.Rem.BizHandOver
{
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Types;
  
  using RemObjects.SDK.Server;


  [RemObjects.SDK.Server.InvokerAttribute()]
  public class BizHandOverRemService_Invoker : RemObjects.SDK.Server.Invoker
  {
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BizHandOverRemService_Invoker()
    {
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetBizHandOverInfoByGNID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      // The field name must exactly match the name the client writes for this argument.
      int GNID = __Message.ReadInt32("GNID");
      bool Result;
      string outStr;
      string ErrMsg;
      // The cast requires the instance to implement IBizHandOverRemService; otherwise it throws
      // InvalidCastException before any response is written.
      Result = ((IBizHandOverRemService)(__Instance)).GetBizHandOverInfoByGNID(GNID, out outStr, out ErrMsg);
      // The response header names the library, service and operation with fixed strings here
      // rather than copying them from the request.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BizHandOverRemLibrary", "BizHandOverRemService", "GetBizHandOverInfoByGNID");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("outStr", outStr);
      __Message.WriteAnsiString("ErrMsg", ErrMsg);
      __Message.FinalizeMessage();
      // Every method in this class hands back roDefault as its response options.
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetDetailBizHandOverInfoByID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      int ID = __Message.ReadInt32("ID");
      bool Result;
      string outStr;
      string ErrMsg;
      // Same pattern as above, keyed by an ID field instead of GNID.
      Result = ((IBizHandOverRemService)(__Instance)).GetDetailBizHandOverInfoByID(ID, out outStr, out ErrMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BizHandOverRemLibrary", "BizHandOverRemService", "GetDetailBizHandOverInfoByID");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("outStr", outStr);
      __Message.WriteAnsiString("ErrMsg", ErrMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetBizHandOverInfoByDate(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      // The value passed as the first argument comes from the request field named "GNID".
      int funID = __Message.ReadInt32("GNID");
      // Both request fields are read before the call, because the message is overwritten by the
      // response afterwards.
      System.DateTime date = __Message.ReadDateTime("date");
      bool Result;
      string outStr;
      string ErrMsg;
      Result = ((IBizHandOverRemService)(__Instance)).GetBizHandOverInfoByDate(funID, date,out outStr, out ErrMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BizHandOverRemLibrary", "BizHandOverRemService", "GetBizHandOverInfoByDate");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("outStr", outStr);
      __Message.WriteAnsiString("ErrMsg", ErrMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetBizHandOverInfoByPeriod(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      // GNID and both period bounds are read in full before the call; BeginDate and EndDate are
      // passed on unchanged, without being compared.
      int GNID = __Message.ReadInt32("GNID");
      System.DateTime BeginDate = __Message.ReadDateTime("BeginDate");
      System.DateTime EndDate = __Message.ReadDateTime("EndDate");
      bool Result;
      string outStr;
      string ErrMsg;
      Result = ((IBizHandOverRemService)(__Instance)).GetBizHandOverInfoByPeriod(GNID, BeginDate, EndDate, out outStr, out ErrMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BizHandOverRemLibrary", "BizHandOverRemService", "GetBizHandOverInfoByPeriod");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("outStr", outStr);
      __Message.WriteAnsiString("ErrMsg", ErrMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetBizHandOverInfoByBracer(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      // Reads "GNID" for the first argument and "UserID", written with capital U and I, as an ANSI
      // string for the second; the client must write these exact names.
      int funID = __Message.ReadInt32("GNID");
      string userID = __Message.ReadAnsiString("UserID");
      bool Result;
      string outStr;
      string ErrMsg;
      Result = ((IBizHandOverRemService)(__Instance)).GetBizHandOverInfoByBracer(funID, userID, out outStr, out ErrMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BizHandOverRemLibrary", "BizHandOverRemService", "GetBizHandOverInfoByBracer");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("outStr", outStr);
      __Message.WriteAnsiString("ErrMsg", ErrMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
  }
}
