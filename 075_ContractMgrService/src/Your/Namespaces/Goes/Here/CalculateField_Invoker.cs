/*
 * Dispatches the Calculate call. It reads GUID, GNID, KeyFieldName and KeyFieldVal from the
 * request, passes them to the ICalculateField instance, and reuses the message as the response
 * carrying Result and ErrMsg.
 */
using System;
using RemObjects.SDK.Server;

namespace Your.Namespaces.Goes.Here
{
	[InvokerAttribute()]
	public class CalculateField_Invoker : RemObjects.SDK.Server.Invoker
	{
		
		public static void Invoke_Calculate(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Naming pattern for Result variables: replace dots with underlines
			// e.g. Information.Version => Information_Version
			
			// Create variables for Out/InOut parameters
			string GUID = __Message.ReadAnsiString("GUID");
			// GNID is read as a 32-bit integer; the other three inputs are ANSI strings.
			int GNID = __Message.ReadInt32("GNID");
			string KeyFieldName = __Message.ReadAnsiString("KeyFieldName");
			string KeyFieldVal = __Message.ReadAnsiString("KeyFieldVal");
			string ErrMsg;
			bool __Result;
			
			// Invoke actual method
			__Result = ((ICalculateField)(__Instance)).Calculate(GUID, GNID, KeyFieldName, KeyFieldVal, out ErrMsg);
			
			// Create response message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "CalculateField", "Calculate");
			// The response header set just above names NewLibrary as the library and
			// CalculateField as the interface. Only Result and ErrMsg follow, and ErrMsg is
			// written whatever Result is.
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("ErrMsg", ErrMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
	}
}
