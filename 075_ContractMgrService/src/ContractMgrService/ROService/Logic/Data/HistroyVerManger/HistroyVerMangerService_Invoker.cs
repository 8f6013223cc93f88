/*
 * Dispatches RemObjects SDK requests to the three IHistroyVerMangerService load methods. Each
 * method reads its inputs by wire name, casts the service instance and calls the method. It then
 * reinitializes the same message as the response and writes Result and every out string in turn
 * before finalizing. All strings, including the XML results, are read and written as ANSI, and no
 * ObjectDisposer is used. Both the library and interface arguments to InitializeResponseMessage
 * are HistroyVerMangerService, and they must match what the client expects.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.Logic.Data.HistroyVerManger
{
	[Invoker()]
	public class HistroyVerMangerService_Invoker : Invoker
	{
		public HistroyVerMangerService_Invoker()
		{
		}
    
		/// <summary>
		/// Reads funId, keyValue and partType in that order and returns a single dataXml.
		/// </summary>
		public static void Invoke_Load(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int funId=__Message.ReadInt32("funId");
			string keyValue=__Message.ReadAnsiString("keyValue");
			string partType=__Message.ReadAnsiString("partType");
			string dataXml;
			string errMsg;
			bool __result = ((IHistroyVerMangerService)__Instance).Load(funId, keyValue, partType, out dataXml, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HistroyVerMangerService", "HistroyVerMangerService", "Load");
			__Message.WriteBoolean("Result",__result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
    
    

		/// <summary>
		/// Takes id before funId, the reverse of Load's leading funId.
		/// </summary>
		public static void Invoke_LoadModifyData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string id=__Message.ReadAnsiString("id");
			int funId=__Message.ReadInt32("funId");
			string modifyDataXml;
			string errMsg;
			bool __result = ((IHistroyVerMangerService)__Instance).LoadModifyData(id, funId, out modifyDataXml, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HistroyVerMangerService", "HistroyVerMangerService", "LoadModifyData");
			__Message.WriteBoolean("Result",__result);
			__Message.WriteAnsiString("modifyDataXml", modifyDataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
    
    

		/// <summary>
		/// Returns two XML strings, main first and then detail, both written before errMsg.
		/// </summary>
		public static void Invoke_LoadAllData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string id=__Message.ReadAnsiString("id");
			int funId=__Message.ReadInt32("funId");
			string mainDataXml;
			string detailDataXml;
			string errMsg;
			bool __result = ((IHistroyVerMangerService)__Instance).LoadAllData(id, funId, out mainDataXml, out detailDataXml, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HistroyVerMangerService", "HistroyVerMangerService", "LoadAllData");
			__Message.WriteBoolean("Result",__result);
			__Message.WriteAnsiString("mainDataXml", mainDataXml);
			__Message.WriteAnsiString("detailDataXml", detailDataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
	}
}
