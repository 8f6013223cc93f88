/*
 * Dispatches remote calls for the configuration module service on a RemObjects SDK server. Each
 * static Invoke_ method reads its named inputs from the incoming message, casts the service
 * instance to IConfigModuleService and calls the method of the same name. It then turns the same
 * message into a response holding the boolean Result followed by the method's out strings. The
 * activator class supplies the service objects these methods receive. Every response is marked
 * ResponseOptions.None, and failures reach the client only through Result and errMsg unless the
 * service method throws.
 */
namespace ContractMgrService.ROService.AdminTools.ConfigModuleAttrServer
{
	using System;
	using RemObjects.SDK;
	using RemObjects.SDK.Server;

	/// <summary>
	/// The static Invoke_ methods keep no state of their own, so calls for different requests do
	/// not affect each other.
	/// </summary>
	[Invoker]
	public class ConfigModuleService_Invoker : Invoker
	{
		public ConfigModuleService_Invoker()
			: base()
		{
		}
		/// <summary>
		/// Input and output field names are part of the contract with the client proxy, so renaming
		/// a field here without changing the client breaks the call.
		/// </summary>
		public static void Invoke_GetPartModuleList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Inputs are read before InitializeResponseMessage because that call turns this same
			// message object into the response.
			int funId = __Message.ReadInt32("funId");
			bool __Result;
			
			String dataXml;
			String errMsg;
			
			// The cast throws InvalidCastException if the activated object does not implement
			// IConfigModuleService, and an exception from the service method leaves the response
			// unwritten.
			__Result = ((IConfigModuleService)__Instance).GetPartModuleList(funId, out dataXml, out errMsg);
			
			
			// The service name and the method name tell the client which call this response
			// answers.
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ConfigModuleService", "ConfigModuleService", "GetPartModuleList");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			// FinalizeMessage comes after every Write so that all fields are in the response that
			// is sent back.
			__Message.FinalizeMessage();
			
			__oResponseOptions = ResponseOptions.None;
		}
		
		/// <summary>
		/// The service method takes only out parameters, so nothing is read from the request before
		/// it runs.
		/// </summary>
		public static void Invoke_GetAllSysModuleList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			bool __Result;
			
			String dataXml;
			String errMsg;
			
			__Result = ((IConfigModuleService)__Instance).GetAllSysModuleList(out dataXml, out errMsg);
			
			
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ConfigModuleService", "ConfigModuleService", "GetAllSysModuleList");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			
			__oResponseOptions = ResponseOptions.None;
		}
		
		/// <summary>
		/// UpdateSysModuleList returns only the success flag and errMsg, and no data string is
		/// written.
		/// </summary>
		public static void Invoke_UpdateSysModuleList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string operName = __Message.ReadAnsiString("operName");
			string value = __Message.ReadAnsiString("value");
			bool __Result;
			
			String errMsg;
			
			__Result = ((IConfigModuleService)__Instance).UpdateSysModuleList(operName, value, out errMsg);
			
			
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ConfigModuleService", "ConfigModuleService", "UpdateSysModuleList");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			
			__oResponseOptions = ResponseOptions.None;
		}
		
		/// <summary>
		/// Reads funId, configXml and operType in that order and passes operType through unchanged,
		/// so SaveDetailConfig decides what it means.
		/// </summary>
		public static void Invoke_SaveDetailConfig(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int funId = __Message.ReadInt32("funId");
			string configXml = __Message.ReadAnsiString("configXml");
			string operType = __Message.ReadAnsiString("operType");
			bool __Result;
			
			String errMsg;
			
			__Result = ((IConfigModuleService)__Instance).SaveDetailConfig(funId, configXml, operType, out errMsg);
			
			
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ConfigModuleService", "ConfigModuleService", "SaveDetailConfig");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			
			__oResponseOptions = ResponseOptions.None;
		}
		
		/// <summary>
		/// Unlike GetAllSysModuleList, this method sends dataXml with WriteUtf8String, so the
		/// client must decode that field as UTF-8 while errMsg stays ANSI.
		/// </summary>
		public static void Invoke_SelectSysModuleListByTableName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// The disposer is sized for one object, matching the single Add of dataXml, and it is
			// disposed when the using block ends after FinalizeMessage.
			using(ObjectDisposer __Disposer = new ObjectDisposer(1))
			{
				int functionID = __Message.ReadInt32("functionID");
				bool __Result;
				
				String dataXml;
				String errMsg;
				
				__Result = ((IConfigModuleService)__Instance).SelectSysModuleListByTableName(functionID, out dataXml, out errMsg);
				
				
				__Disposer.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ConfigModuleService", "ConfigModuleService", "SelectSysModuleListByTableName");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				
				__oResponseOptions = ResponseOptions.None;
			}

		}
		
		/// <summary>
		/// Works the same way as SelectSysModuleListByTableName but is keyed by a table name string
		/// instead of an integer id.
		/// </summary>
		public static void Invoke_SelectTableByTableName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			using(ObjectDisposer __Disposer = new ObjectDisposer(1))
			{
				string tableName = __Message.ReadAnsiString("tableName");
				bool __Result;
				
				String dataXml;
				String errMsg;
				
				__Result = ((IConfigModuleService)__Instance).SelectTableByTableName(tableName, out dataXml, out errMsg);
				
				
				__Disposer.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ConfigModuleService", "ConfigModuleService", "SelectTableByTableName");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				
				__oResponseOptions = ResponseOptions.None;
			}

		}
		
		/// <summary>
		/// Takes a function id and the new configuration XML and returns only the success flag and
		/// errMsg.
		/// </summary>
		public static void Invoke_UpdateModuleList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int functionID = __Message.ReadInt32("functionID");
			string configDataXml = __Message.ReadAnsiString("configDataXml");
			bool __Result;
			
			String errMsg;
			
			__Result = ((IConfigModuleService)__Instance).UpdateModuleList(functionID, configDataXml, out errMsg);
			
			
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ConfigModuleService", "ConfigModuleService", "UpdateModuleList");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			
			__oResponseOptions = ResponseOptions.None;
		}
		
		/// <summary>
		/// This version takes no inputs and returns the whole list as a UTF-8 dataXml field.
		/// </summary>
		public static void Invoke_SelectSysModuleList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			using(ObjectDisposer __Disposer = new ObjectDisposer(1))
			{
				bool __Result;
				
				String dataXml;
				String errMsg;
				
				__Result = ((IConfigModuleService)__Instance).SelectSysModuleList(out dataXml, out errMsg);
				
				
				__Disposer.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ConfigModuleService", "ConfigModuleService", "SelectSysModuleList");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				
				__oResponseOptions = ResponseOptions.None;
			}

		}
	}
	
	/// <summary>
	/// The server asks this activator for the service objects that the invokers above cast and
	/// call.
	/// </summary>
	[Activator]
	public class ConfigModuleService_Activator : ServiceActivator
	{
		public ConfigModuleService_Activator()
			: base()
		{
		}

		/// <summary>
		/// Returns a new ConfigModuleService on every call, and because the invokers cast it to
		/// IConfigModuleService, that class must implement the interface.
		/// </summary>
		public override IROService CreateInstance()
		{
			return new ConfigModuleService();
		}
	}
}
