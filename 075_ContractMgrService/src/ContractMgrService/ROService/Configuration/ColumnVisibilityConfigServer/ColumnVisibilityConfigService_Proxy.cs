using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.Configuration.ColumnVisibilityConfigServer
{
	/// <summary>
	/// Client-side proxy. Every call initialises the single shared __Message, writes the arguments,
	/// dispatches, reads the results and then clears it. Calls on one instance therefore must not
	/// overlap.
	/// </summary>
	public class ColumnVisibilityConfigService_Proxy : RemObjects.SDK.Proxy, IColumnVisibilityConfigService
	{
		/// <summary>
		/// Creates a new Proxy instance. 
		/// </summary>
		/// <param name="aMessage">A Message instance. The Message instance specifies the serialization mechanism to use.</param>
		/// <param name="aClientChannel">A channel object implementing IClientChannel to dispatch and route messages.</param> 
		public ColumnVisibilityConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
			: base(aMessage, aClientChannel)
		{
		}
		
		/// <summary>
		/// Creates a new Proxy instance. 
		/// </summary>
		/// <param name="aMessage">A Message instance. The Message instance specifies the serialization mechanism to use.</param>
		/// <param name="aClientChannel">A channel object implementing IClientChannel to dispatch and route messages.</param> 
		/// <param name="aOverrideInterfaceName">Specifies a different interface name. This only needs to be set if the same Interface is mapped multiple times to the same server. Normally, you can leave this value unset.</param>
		public ColumnVisibilityConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
				base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}
		
		/// <summary>
		/// Creates a new Proxy instance
		/// </summary>
		/// <param name="aRemoteService">An IRemoteService instance such as a ProxyClient or RemObjects.SDK.Client.ServiceCommunicator</param>
		/// <remarks>
		/// This constructor is internally used by the ProxyClassFactory. Not to be used by end users.
		/// </remarks>
		public ColumnVisibilityConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
				base(aRemoteService)
		{
		}
		
		/// <summary>
		/// Creates a new Proxy instance
		/// </summary>
		/// <param name="aRemoteService">An IRemoteService instance such as a ProxyClient RemObjects.SDK.Client.ServiceCommunicator</param>
		/// <param name="aOverrideInterfaceName">Specifies a different interface name. This only needs to be set if the same Interface is mapped multiple times to the same server. Normally, you can leave this value unset.</param>
		/// <remarks>
		/// This constructor is internally used by the ProxyClassFactory. Not to be used by end users.
		/// </remarks>
		public ColumnVisibilityConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
				base(aRemoteService, aOverrideInterfaceName)
		{
		}
		
		protected override string __GetInterfaceName()
		{
			// This must equal the service name registered on the server. A non-null
			// aOverrideInterfaceName takes its place through __GetActiveInterfaceName.
			return "ColumnVisibilityConfigService";
		}
		
		public virtual bool GetCurrentMainVisibleField(int funId, string userId, out string currentMainVisibleField, out string errMsg)
		{
			// The first argument is the service library name. The last is the method name the
			// server's invoker dispatches on.
			__Message.InitializeRequestMessage(this.__ClientChannel, @"ColumnVisibilityConfigServer", this.__GetActiveInterfaceName(), "GetCurrentMainVisibleField");
			// Field names and write order form the wire contract with the server invoker. Renaming
			// or reordering them breaks the call even though the C# signature is unchanged.
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("userId", userId);
			__Message.FinalizeMessage();
			
			__ClientChannel.Dispatch(this.__Message);
			
			// Results are read in the order the server writes them: Result first, then the out
			// values.
			Boolean __result = __Message.ReadBoolean("Result");
			// This value travels as an Ansi string, while the dataXml outputs below are UTF-8.
			// Each encoding must match the server's declaration for that field.
			currentMainVisibleField = __Message.ReadAnsiString("currentMainVisibleField");
			errMsg = __Message.ReadAnsiString("errMsg");
			// Clearing after the reads leaves the shared message empty for the next call.
			__Message.Clear();
			return __result;
		}
		
		public virtual bool GetEMLoadSearchFieldConfigByUser(int funId, string userId, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, @"ColumnVisibilityConfigServer", this.__GetActiveInterfaceName(), "GetEMLoadSearchFieldConfigByUser");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("userId", userId);
			__Message.FinalizeMessage();
			
			__ClientChannel.Dispatch(this.__Message);
			
			Boolean __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		
		public virtual bool GetEMLoadSearchFieldConfigByFuncCode(int funId, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, @"ColumnVisibilityConfigServer", this.__GetActiveInterfaceName(), "GetEMLoadSearchFieldConfigByFuncCode");
			__Message.WriteInt32("funId", funId);
			__Message.FinalizeMessage();
			
			__ClientChannel.Dispatch(this.__Message);
			
			Boolean __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		
		public virtual bool GetEMDetailOutFieldListByUserAndPage(int funId, string userId, int iPage, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, @"ColumnVisibilityConfigServer", this.__GetActiveInterfaceName(), "GetEMDetailOutFieldListByUserAndPage");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("userId", userId);
			__Message.WriteInt32("iPage", iPage);
			__Message.FinalizeMessage();
			
			__ClientChannel.Dispatch(this.__Message);
			
			Boolean __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		
		public virtual bool GetTableSchema(string tableOrViewName, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, @"ColumnVisibilityConfigServer", this.__GetActiveInterfaceName(), "GetTableSchema");
			__Message.WriteAnsiString("tableOrViewName", tableOrViewName);
			__Message.FinalizeMessage();
			
			__ClientChannel.Dispatch(this.__Message);
			
			Boolean __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		
		public virtual bool SaveMainVisibleField(int funcode, string visiblefield, string userid, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, @"ColumnVisibilityConfigServer", this.__GetActiveInterfaceName(), "SaveMainVisibleField");
			// This method uses the wire names "funcode" and "userid", unlike "funId" and "userId"
			// in UpdateMainVisibleField. The names must stay exactly as the server expects.
			__Message.WriteInt32("funcode", funcode);
			__Message.WriteAnsiString("visiblefield", visiblefield);
			__Message.WriteAnsiString("userid", userid);
			__Message.FinalizeMessage();
			
			__ClientChannel.Dispatch(this.__Message);
			
			Boolean __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		
		/// <summary>
		/// The argument order differs from SaveMainVisibleField: user ID before the field list.
		/// </summary>
		public virtual bool UpdateMainVisibleField(int funId, string userId, string visiblefields, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, @"ColumnVisibilityConfigServer", this.__GetActiveInterfaceName(), "UpdateMainVisibleField");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("userId", userId);
			__Message.WriteAnsiString("visiblefields", visiblefields);
			__Message.FinalizeMessage();
			
			__ClientChannel.Dispatch(this.__Message);
			
			Boolean __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		
		public virtual bool UpdateDetailVisibleField(int funId, string userId, string visiblefields, int ipage, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, @"ColumnVisibilityConfigServer", this.__GetActiveInterfaceName(), "UpdateDetailVisibleField");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("userId", userId);
			__Message.WriteAnsiString("visiblefields", visiblefields);
			__Message.WriteInt32("ipage", ipage);
			__Message.FinalizeMessage();
			
			__ClientChannel.Dispatch(this.__Message);
			
			Boolean __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		
		public virtual bool GetEMDetailOutFieldList(int funId, string userId, int iPage, out string currentVisibleField, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, @"ColumnVisibilityConfigServer", this.__GetActiveInterfaceName(), "GetEMDetailOutFieldList");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("userId", userId);
			__Message.WriteInt32("iPage", iPage);
			__Message.FinalizeMessage();
			
			__ClientChannel.Dispatch(this.__Message);
			
			Boolean __result = __Message.ReadBoolean("Result");
			currentVisibleField = __Message.ReadAnsiString("currentVisibleField");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		
		public virtual bool SaveDetailVisibleField(int funcode, string visiblefield, string userid, int ipage, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, @"ColumnVisibilityConfigServer", this.__GetActiveInterfaceName(), "SaveDetailVisibleField");
			__Message.WriteInt32("funcode", funcode);
			__Message.WriteAnsiString("visiblefield", visiblefield);
			__Message.WriteAnsiString("userid", userid);
			__Message.WriteInt32("ipage", ipage);
			__Message.FinalizeMessage();
			
			__ClientChannel.Dispatch(this.__Message);
			
			Boolean __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
	}
	
	/// <summary>
	/// Factory that hides the proxy type behind IColumnVisibilityConfigService.
	/// </summary>
	public class CoColumnVisibilityConfigService
	{
		public static IColumnVisibilityConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
		{
			return new ColumnVisibilityConfigService_Proxy(aMessage, aClientChannel);
		}
		
		public static IColumnVisibilityConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
		{
			return new ColumnVisibilityConfigService_Proxy(aRemoteService);
		}
	}
}
