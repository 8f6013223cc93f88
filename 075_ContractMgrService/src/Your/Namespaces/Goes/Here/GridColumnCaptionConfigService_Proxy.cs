/*
 * Acts on the client side for the remote GridColumnCaptionConfigService. Each interface method
 * packs its arguments into a request message, sends it over the client channel and unpacks the
 * reply. Every call runs the same fixed steps: InitializeRequestMessage, the named writes,
 * FinalizeMessage, Dispatch, the named reads of Result and the out values, and then Clear. All
 * methods share the single __Message and __ClientChannel held by the base Proxy, so calls on one
 * proxy instance must not overlap, and concurrent callers need separate instances.
 * CoGridColumnCaptionConfigService builds instances either from a message and channel or from an
 * IRemoteService.
 */
namespace Your.Namespaces.Goes.Here
{
	using System;
	using RemObjects.SDK;

	public class GridColumnCaptionConfigService_Proxy : RemObjects.SDK.Proxy, IGridColumnCaptionConfigService
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GridColumnCaptionConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)		{
		}
		
		/// <summary>
		/// This overload and the one taking IRemoteService with a name also hand
		/// aOverrideInterfaceName to the base Proxy. The other two pass only a message and channel,
		/// or a single IRemoteService.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GridColumnCaptionConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GridColumnCaptionConfigService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GridColumnCaptionConfigService_Proxy(IRemoteService aRemoteService, String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override String __GetInterfaceName()
		{
			// Returns the fixed interface name of this proxy. Every request below is started with
			// the separate fixed string GridColumnCaptionConfigServer, the active interface name
			// and the method name.
			return "GridColumnCaptionConfigService";
		}
			
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Boolean UpdateDetailGridViewCaption(int funId, string fieldName, string updateLanguageField, string languageFieldValue, out String errMsg)
		{
			// Starts a new request on the shared message. The field names written next must match
			// the names the server reads, because the values are looked up by name.
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdateDetailGridViewCaption");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("fieldName", fieldName);
			__Message.WriteAnsiString("updateLanguageField", updateLanguageField);
			__Message.WriteAnsiString("languageFieldValue", languageFieldValue);
			// FinalizeMessage must come after the last write and before Dispatch. Dispatch then
			// leaves the reply in this same message, since Result is read from it straight
			// afterwards.
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			// The reply is read as Result first and then the out values, the same order the
			// server-side invokers write them.
			Boolean __ReturnValue = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			// Clear empties the shared message so the next call on this proxy starts from nothing.
			// It runs only when Dispatch and both reads succeed, because an exception from any of
			// them skips it.
			__Message.Clear();
			return __ReturnValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Boolean UpdateMainGridViewCaption(int funId, string fieldName, string updateLanguageFieldName, string fieldLanguageCaption, bool allowSearch, int serialNumber, out String errMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdateMainGridViewCaption");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("fieldName", fieldName);
			__Message.WriteAnsiString("updateLanguageFieldName", updateLanguageFieldName);
			__Message.WriteAnsiString("fieldLanguageCaption", fieldLanguageCaption);
			__Message.WriteBoolean("allowSearch", allowSearch);
			// This request carries the most arguments: the three caption strings, then allowSearch
			// as a boolean and serialNumber as a 32-bit integer.
			__Message.WriteInt32("serialNumber", serialNumber);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			Boolean __ReturnValue = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __ReturnValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Boolean UpdataDetailVindicatorGridColumnCaption(int funId, string fieldName, string updateLanguageFieldName, string languageFieldValue, bool fieldVisibility, bool fieldReadOnly, bool fieldMustFill, out String errMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdataDetailVindicatorGridColumnCaption");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("fieldName", fieldName);
			__Message.WriteAnsiString("updateLanguageFieldName", updateLanguageFieldName);
			__Message.WriteAnsiString("languageFieldValue", languageFieldValue);
			// The three flags for visibility, read-only and must-fill follow the caption strings
			// as separate booleans, in that order.
			__Message.WriteBoolean("fieldVisibility", fieldVisibility);
			__Message.WriteBoolean("fieldReadOnly", fieldReadOnly);
			__Message.WriteBoolean("fieldMustFill", fieldMustFill);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			Boolean __ReturnValue = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __ReturnValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Boolean GetTableSchema(string tableOrViewName, out String dataXml, out String errMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "GetTableSchema");
			// Only the table or view name is sent. In the reply, dataXml comes between Result and
			// errMsg.
			__Message.WriteAnsiString("tableOrViewName", tableOrViewName);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			Boolean __ReturnValue = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __ReturnValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Boolean UpdateMainGridViewCaptionByDataXml(int funId, string language, string modifyDataXml, out String errMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdateMainGridViewCaptionByDataXml");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("language", language);
			// modifyDataXml is written with WriteUtf8String, not as an ANSI string, so the server
			// must read this field with the matching UTF-8 call.
			__Message.WriteUtf8String("modifyDataXml", modifyDataXml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			Boolean __ReturnValue = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __ReturnValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Boolean UpdateDetailGridViewCaptionByDataXml(int funId, string language, string modifyDataXml, out String errMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdateDetailGridViewCaptionByDataXml");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("language", language);
			// The detail-grid request sends the same three fields as the main-grid one above,
			// including the UTF-8 form for modifyDataXml.
			__Message.WriteUtf8String("modifyDataXml", modifyDataXml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			Boolean __ReturnValue = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __ReturnValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Boolean UpdataDetailVindicatorGridColumnCaptionByDataXml(int funId, string language, string modifyDataXml, out String errMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdataDetailVindicatorGridColumnCaptionByDataXml");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("language", language);
			// In this method modifyDataXml is written as an ANSI string, unlike the two ByDataXml
			// calls above, so the server's read for this method must use the ANSI form to match.
			__Message.WriteAnsiString("modifyDataXml", modifyDataXml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			Boolean __ReturnValue = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __ReturnValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Boolean UpgradeViewField(int funId, string viewName, out String errMsg)
		{
			// errMsg is read back from the reply, so the caller gets the server's error text.
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpgradeViewField");
			// Only funId and viewName are sent, and only Result and errMsg come back.
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("viewName", viewName);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			Boolean __ReturnValue = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __ReturnValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Boolean GetFormDetailGridUIControlData(string language, int funId, out String dataXml, out String errMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "GetFormDetailGridUIControlData");
			// Here language is written before funId, while the ByDataXml calls write funId first.
			// The result comes back in dataXml as an ANSI string.
			__Message.WriteAnsiString("language", language);
			__Message.WriteInt32("funId", funId);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			Boolean __ReturnValue = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __ReturnValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Boolean GetSysBaseViewFindConfigData(string language, string viewName, bool isDetail, out String dataXml, out String errMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "GetSysBaseViewFindConfigData");
			__Message.WriteAnsiString("language", language);
			__Message.WriteAnsiString("viewName", viewName);
			// The isDetail flag goes out as a boolean after the language and viewName strings. The
			// reply has the same three fields as GetFormDetailGridUIControlData.
			__Message.WriteBoolean("isDetail", isDetail);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			Boolean __ReturnValue = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __ReturnValue;
		}
	}
}
