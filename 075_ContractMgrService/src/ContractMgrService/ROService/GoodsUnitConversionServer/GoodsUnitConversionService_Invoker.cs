using System;
using RemObjects.SDK.Server;
namespace ContractMgrService.ROService.GoodsUnitConversionServer
{
	/// <summary>
	/// Each static Invoke_ method reads the request fields by name, calls the service, and writes
	/// the response; field names must match the client's interface definition exactly.
	/// </summary>
	[InvokerAttribute()]
	public class GoodsUnitConversionService_Invoker : RemObjects.SDK.Server.Invoker
	{
		
		public static void Invoke_GetGoodsUnitInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Naming pattern for Result variables: replace dots with underlines
			// e.g. Information.Version => Information_Version
			
			// Create variables for Out/InOut parameters
			string goodsId = __Message.ReadAnsiString("goodsId");
			string outXml;
			string errMsg;
			bool __Result;
			
			// Invoke actual method
			__Result = ((IGoodsUnitConversionService)(__Instance)).GetGoodsUnitInfo(goodsId, out outXml, out errMsg);
			
			// Create response message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GoodsUnitConversionService", "GoodsUnitConversionService", "GetGoodsUnitInfo");
			__Message.WriteBoolean("Result", __Result);
			// Out values are written even when the result is false, so the service must assign
			// them on every path or the write receives null.
			__Message.WriteAnsiString("outXml", outXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		public static void Invoke_AddInfoToTable(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Naming pattern for Result variables: replace dots with underlines
			// e.g. Information.Version => Information_Version
			
			// Create variables for Out/InOut parameters
			string goodsId = __Message.ReadAnsiString("goodsId");
			string Unit = __Message.ReadAnsiString("Unit");
			string UnitChange = __Message.ReadAnsiString("UnitChange");
			string errMsg;


			bool __Result;
			
			// Invoke actual method
			__Result = ((IGoodsUnitConversionService)(__Instance)).AddInfoToTable(goodsId, Unit, UnitChange, out errMsg);
			
			// Create response message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GoodsUnitConversionService", "GoodsUnitConversionService", "AddInfoToTable");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		public static void Invoke_UpdateTableByGoodsID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Naming pattern for Result variables: replace dots with underlines
			// e.g. Information.Version => Information_Version
			
			// Create variables for Out/InOut parameters
			string derivationId = __Message.ReadAnsiString("ID");
			string Unit = __Message.ReadAnsiString("Unit");
			string UnitChange = __Message.ReadAnsiString("UnitChange");
			string errMsg;
			bool __Result;
			
			// Invoke actual method
			__Result = ((IGoodsUnitConversionService)(__Instance)).UpdateTableByGoodsID(derivationId, Unit, UnitChange, out errMsg);
			
			// Create response message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GoodsUnitConversionService", "GoodsUnitConversionService", "UpdateTableByGoodsID");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
		
		public static void Invoke_DelGoodsUnitInfoByID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Naming pattern for Result variables: replace dots with underlines
			// e.g. Information.Version => Information_Version
			
			// Create variables for Out/InOut parameters
			string id = __Message.ReadAnsiString("ID");
			string errMsg;
			bool __Result;
			
			// Invoke actual method
			__Result = ((IGoodsUnitConversionService)(__Instance)).DelGoodsUnitInfoByID(id, out errMsg);
			
			// Create response message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GoodsUnitConversionService", "GoodsUnitConversionService", "DelGoodsUnitInfoByID");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
	}
}
