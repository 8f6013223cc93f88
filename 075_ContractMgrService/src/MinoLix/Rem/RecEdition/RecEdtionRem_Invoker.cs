/*
 * Server-side dispatch for the RecEdtionRem service. Each static method reads the request
 * arguments from the message by name and calls the matching method on the instance through
 * IRecEdtionRem. It then writes the boolean result and both out strings into the response and
 * finalizes it. The argument and field names must match those the client writes and reads.
 */
namespace MinoLix.Rem.RecEdition
{
  using RemObjects.SDK;
  using RemObjects.SDK.Types;
  using RemObjects.SDK.Server;

  [RemObjects.SDK.Server.InvokerAttribute()]
  public class RecEdtionRem_Invoker : RemObjects.SDK.Server.Invoker
  {
    public RecEdtionRem_Invoker()
    {

    }
    
    public static void Invoke_GetEditionInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
	
	
	// Arguments are read in the same order the client wrote them: GNID as Int32, then SourceID as
	// an ANSI string.
	int GNID = __Message.ReadInt32("GNID");
	string SourceID = __Message.ReadAnsiString("SourceID");	
      bool __result;
      string outStr;  
      string ErrMsg;
      __result = ((IRecEdtionRem)__Instance).GetEditionInfo( GNID,  SourceID, out outStr,out ErrMsg );
      		
      // The response is set up only after the call returns, tagged with the service library,
      // service and method name.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "RecEdition", "RecEdtionRem", "GetEditionInfo");
      
      __Message.WriteBoolean("Result", __result);  
      __Message.WriteAnsiString("outStr", outStr);
      __Message.WriteAnsiString("ErrMsg", ErrMsg);
      __Message.FinalizeMessage();
      // No special response options are requested.
      __oResponseOptions = ResponseOptions.None;
      
        
    }
    
    public static void Invoke_GetDetailEditionInfoByID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
	
	
	// Reads GNID and then the record ID, then calls GetDetailEditionInfoByID and writes its result
	// back the same way as above.
	int GNID = __Message.ReadInt32("GNID");
	string ID = __Message.ReadAnsiString("ID");	
      bool __result;
      string outStr;  
      string ErrMsg;
      __result = ((IRecEdtionRem)__Instance).GetDetailEditionInfoByID( GNID,  ID, out outStr,out ErrMsg );
      		
      __Message.InitializeResponseMessage(__ServerChannelInfo, "RecEdition", "RecEdtionRem", "GetDetailEditionInfoByID");
      
      __Message.WriteBoolean("Result", __result);  
      __Message.WriteAnsiString("outStr", outStr);
      __Message.WriteAnsiString("ErrMsg", ErrMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
      
        
    }
  }
}
