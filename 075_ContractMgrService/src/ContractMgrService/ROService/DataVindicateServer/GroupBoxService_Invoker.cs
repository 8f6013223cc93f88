using System;
using System.Data;
using System.Web;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.DataVindicateServer
{
	/// <summary>
	/// Each method reads its named fields, calls IGroupBoxService, and writes Result then errMsg;
	/// the field names form the wire contract with the client.
	/// </summary>
	[InvokerAttribute()]
	public class GroupBoxService_Invoker : RemObjects.SDK.Server.Invoker
	{
		
		public static void Invoke_GetData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Naming pattern for Result variables: replace dots with underlines
			// e.g. Information.Version => Information_Version
			
			// Create variables for Out/InOut parameters
			int funId = __Message.ReadInt32("funId");
			string dataXml;
			string errMsg;
			bool __Result;
			
			// Invoke actual method
			__Result = ((IGroupBoxService)(__Instance)).GetData(funId, out dataXml, out errMsg);
			
			// Create response message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GroupBoxService", "GroupBoxService", "GetData");
			__Message.WriteBoolean("Result", __Result);
			// dataXml is written even when the call fails, so the service must always assign it.
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		public static void Invoke_GetDataByKeyValue(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Naming pattern for Result variables: replace dots with underlines
			// e.g. Information.Version => Information_Version
			
			// Create variables for Out/InOut parameters
			string keyValue = __Message.ReadAnsiString("keyValue");
			string dataXml;
			string errMsg;
			bool __Result;
			
			// Invoke actual method
			__Result = ((IGroupBoxService)(__Instance)).GetDataByKeyValue(keyValue, out dataXml, out errMsg);
			
			// Create response message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GroupBoxService", "GroupBoxService", "GetDataByKeyValue");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		public static void Invoke_Add(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Naming pattern for Result variables: replace dots with underlines
			// e.g. Information.Version => Information_Version
			
			// Create variables for Out/InOut parameters
			string dataXml = __Message.ReadAnsiString("dataXml");
			string errMsg;
			bool __Result;
			
			// Invoke actual method
			__Result = ((IGroupBoxService)(__Instance)).Add(dataXml, out errMsg);
			
			// Create response message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GroupBoxService", "GroupBoxService", "Add");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		public static void Invoke_Modify(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Naming pattern for Result variables: replace dots with underlines
			// e.g. Information.Version => Information_Version
			
			// Create variables for Out/InOut parameters
			string ID = __Message.ReadAnsiString("ID");
			string dataXml = __Message.ReadAnsiString("dataXml");
			string errMsg;
			bool __Result;
			
			// Invoke actual method
			__Result = ((IGroupBoxService)(__Instance)).Modify(ID, dataXml, out errMsg);
			
			// Create response message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GroupBoxService", "GroupBoxService", "Modify");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		public static void Invoke_Delete(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Naming pattern for Result variables: replace dots with underlines
			// e.g. Information.Version => Information_Version
			
			// Create variables for Out/InOut parameters
			string ID = __Message.ReadAnsiString("ID");
			string errMsg;
			bool __Result;
			
			// Invoke actual method
			__Result = ((IGroupBoxService)(__Instance)).Delete(ID, out errMsg);
			
			// Create response message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GroupBoxService", "GroupBoxService", "Delete");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
	}
}
