/*
 * Turns incoming RemObjects SDK messages into calls on IColumnVisibilityConfigService and writes
 * the replies back into the same message. Each static method reads the request parameters by their
 * wire names and casts the service instance to the interface. It then calls the matching method
 * and rebuilds the message as a response: InitializeResponseMessage first, the boolean Result
 * next, then every out value, and FinalizeMessage last. The library, interface and method names
 * given to InitializeResponseMessage, and every parameter name, must match what the client proxy
 * uses. Methods that return dataXml write it as UTF-8 and register it with an ObjectDisposer, and
 * the rest write all strings as ANSI.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;


namespace ContractMgrService.ROService.Configuration.ColumnVisibilityConfigServer
{
	/// <summary>
	/// The Invoker attribute marks this class as an invoker type for the SDK, and the empty
	/// constructor is enough because every method is static and keeps no state.
	/// </summary>
	[Invoker()]
	public class ColumnVisibilityConfigService_Invoker : Invoker
	{
		public ColumnVisibilityConfigService_Invoker()
		{
		}
    
		/// <summary>
		/// Reads funId then userId and returns the main visible-field string as ANSI together with
		/// errMsg; the out values are written whether Result is true or false.
		/// </summary>
		public static void Invoke_GetCurrentMainVisibleField(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int funId=__Message.ReadInt32("funId");
			string userId=__Message.ReadAnsiString("userId");
			string currentMainVisibleField;
			string errMsg;
			// The cast throws InvalidCastException if the activated instance does not implement
			// the interface, and any exception here escapes before a response is started.
			bool __result = ((IColumnVisibilityConfigService)__Instance).GetCurrentMainVisibleField(funId, userId, out currentMainVisibleField, out errMsg);
			// All request reads finish before this call turns the same message object into the
			// response.
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ColumnVisibilityConfigServer", "ColumnVisibilityConfigService", "GetCurrentMainVisibleField");
			__Message.WriteBoolean("Result",__result);
			__Message.WriteAnsiString("currentMainVisibleField", currentMainVisibleField);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
    
		
		public static void Invoke_GetEMLoadSearchFieldConfigByUser(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// The disposer is sized for one object, matching the single dataXml value added after
			// the service call, and its scope ends after the response is finalized.
			using (ObjectDisposer __disposer = new ObjectDisposer(1))
			{
				int funId=__Message.ReadInt32("funId");
				string userId=__Message.ReadAnsiString("userId");
				string dataXml;
				string errMsg;
				bool __result = ((IColumnVisibilityConfigService)__Instance).GetEMLoadSearchFieldConfigByUser(funId, userId, out dataXml, out errMsg);
				__disposer.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ColumnVisibilityConfigServer", "ColumnVisibilityConfigService", "GetEMLoadSearchFieldConfigByUser");
				__Message.WriteBoolean("Result",__result);
				// dataXml goes out as UTF-8 while errMsg stays ANSI, so the client must read each
				// with the matching encoding.
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				__oResponseOptions = ResponseOptions.None;
      		}
		}
    
		/// <summary>
		/// Same shape as the per-user lookup, but keyed on funId alone with no userId read from the
		/// request.
		/// </summary>
		public static void Invoke_GetEMLoadSearchFieldConfigByFuncCode(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			using (ObjectDisposer __disposer = new ObjectDisposer(1))
			{
				int funId=__Message.ReadInt32("funId");
				string dataXml;
				string errMsg;
				bool __result = ((IColumnVisibilityConfigService)__Instance).GetEMLoadSearchFieldConfigByFuncCode(funId, out dataXml, out errMsg);
				__disposer.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ColumnVisibilityConfigServer", "ColumnVisibilityConfigService", "GetEMLoadSearchFieldConfigByFuncCode");
				__Message.WriteBoolean("Result",__result);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				__oResponseOptions = ResponseOptions.None;
      		}
		}
    
		/// <summary>
		/// Reads funId, userId and iPage in that order; GetEMDetailOutFieldList takes the same
		/// inputs but returns an ANSI currentVisibleField without a disposer.
		/// </summary>
		public static void Invoke_GetEMDetailOutFieldListByUserAndPage(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			using (ObjectDisposer __disposer = new ObjectDisposer(1))
			{
				int funId=__Message.ReadInt32("funId");
				string userId=__Message.ReadAnsiString("userId");
				int iPage=__Message.ReadInt32("iPage");
				string dataXml;
				string errMsg;
				bool __result = ((IColumnVisibilityConfigService)__Instance).GetEMDetailOutFieldListByUserAndPage(funId, userId, iPage, out dataXml, out errMsg);
				__disposer.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ColumnVisibilityConfigServer", "ColumnVisibilityConfigService", "GetEMDetailOutFieldListByUserAndPage");
				__Message.WriteBoolean("Result",__result);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				__oResponseOptions = ResponseOptions.None;
      		}
		}
    
		/// <summary>
		/// Reads one table or view name and returns its schema XML as UTF-8.
		/// </summary>
		public static void Invoke_GetTableSchema(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			using (ObjectDisposer __disposer = new ObjectDisposer(1))
			{
				string tableOrViewName=__Message.ReadAnsiString("tableOrViewName");
				string dataXml;
				string errMsg;
				bool __result = ((IColumnVisibilityConfigService)__Instance).GetTableSchema(tableOrViewName, out dataXml, out errMsg);
				__disposer.Add(dataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ColumnVisibilityConfigServer", "ColumnVisibilityConfigService", "GetTableSchema");
				__Message.WriteBoolean("Result",__result);
				__Message.WriteUtf8String("dataXml", dataXml);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				__oResponseOptions = ResponseOptions.None;
      		}
		}
    
		/// <summary>
		/// Wire names here are lower-case (funcode, visiblefield, userid) and must stay exactly as
		/// written for clients to match; only Result and errMsg come back.
		/// </summary>
		public static void Invoke_SaveMainVisibleField(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int funcode=__Message.ReadInt32("funcode");
			string visiblefield=__Message.ReadAnsiString("visiblefield");
			string userid=__Message.ReadAnsiString("userid");
			string errMsg;
			bool __result = ((IColumnVisibilityConfigService)__Instance).SaveMainVisibleField(funcode, visiblefield, userid, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ColumnVisibilityConfigServer", "ColumnVisibilityConfigService", "SaveMainVisibleField");
			__Message.WriteBoolean("Result",__result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
    
		/// <summary>
		/// Reads funId, userId, then visiblefields; SaveMainVisibleField instead passes the field
		/// list before the user id.
		/// </summary>
		public static void Invoke_UpdateMainVisibleField(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int funId=__Message.ReadInt32("funId");
			string userId=__Message.ReadAnsiString("userId");
			string visiblefields=__Message.ReadAnsiString("visiblefields");
			string errMsg;
			bool __result = ((IColumnVisibilityConfigService)__Instance).UpdateMainVisibleField(funId, userId, visiblefields, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ColumnVisibilityConfigServer", "ColumnVisibilityConfigService", "UpdateMainVisibleField");
			__Message.WriteBoolean("Result",__result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
    
		/// <summary>
		/// Adds ipage, read last and passed last, after the three values of the main-field update.
		/// </summary>
		public static void Invoke_UpdateDetailVisibleField(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int funId=__Message.ReadInt32("funId");
			string userId=__Message.ReadAnsiString("userId");
			string visiblefields=__Message.ReadAnsiString("visiblefields");
			int ipage=__Message.ReadInt32("ipage");
			string errMsg;
			bool __result = ((IColumnVisibilityConfigService)__Instance).UpdateDetailVisibleField(funId, userId, visiblefields, ipage, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ColumnVisibilityConfigServer", "ColumnVisibilityConfigService", "UpdateDetailVisibleField");
			__Message.WriteBoolean("Result",__result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
    
		public static void Invoke_GetEMDetailOutFieldList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int funId=__Message.ReadInt32("funId");
			string userId=__Message.ReadAnsiString("userId");
			int iPage=__Message.ReadInt32("iPage");
			string currentVisibleField;
			string errMsg;
			bool __result = ((IColumnVisibilityConfigService)__Instance).GetEMDetailOutFieldList(funId, userId, iPage, out currentVisibleField, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ColumnVisibilityConfigServer", "ColumnVisibilityConfigService", "GetEMDetailOutFieldList");
			__Message.WriteBoolean("Result",__result);
			// currentVisibleField is written as ANSI, unlike the UTF-8 dataXml results.
			__Message.WriteAnsiString("currentVisibleField", currentVisibleField);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
    
		/// <summary>
		/// Detail counterpart of SaveMainVisibleField, with the same lower-case wire names plus
		/// ipage read last.
		/// </summary>
		public static void Invoke_SaveDetailVisibleField(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int funcode=__Message.ReadInt32("funcode");
			string visiblefield=__Message.ReadAnsiString("visiblefield");
			string userid=__Message.ReadAnsiString("userid");
			int ipage=__Message.ReadInt32("ipage");
			string errMsg;
			bool __result = ((IColumnVisibilityConfigService)__Instance).SaveDetailVisibleField(funcode, visiblefield, userid, ipage, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ColumnVisibilityConfigServer", "ColumnVisibilityConfigService", "SaveDetailVisibleField");
			__Message.WriteBoolean("Result",__result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
	}
}
