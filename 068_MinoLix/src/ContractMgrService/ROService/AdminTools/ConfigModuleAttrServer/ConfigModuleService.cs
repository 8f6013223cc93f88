/*
 * Client-side RemObjects SDK proxy for a remote service named "ConfigModuleService", plus a
 * factory class that hands it out as IConfigModuleService. Each remote method reuses the proxy's
 * __Message in a fixed sequence: initialize the request, write the inputs by name, finalize,
 * dispatch over __ClientChannel, read the boolean "Result" and the out strings, then clear.
 * Callers check the returned bool and read errMsg when it is false, while dataXml carries the
 * payload of the query-style calls.
 */
namespace ContractMgrService.ROService.AdminTools.ConfigModuleAttrServer
{
	#region Proxy
	using System.Web; 
	using System.Runtime.CompilerServices;
	using RemObjects.SDK; 
	using RemObjects.SDK.Server; 

	/// <summary>
	/// Typed client proxy; every call is synchronous and returns only after
	/// __ClientChannel.Dispatch has filled __Message with the server's response.
	/// </summary>
	public class ConfigModuleService_Proxy : Proxy, IConfigModuleService, IROService
	{ 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public ConfigModuleService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
				base(aMessage, aClientChannel) 
		{ 
		} 
		 
		/// <summary>
		/// The override name replaces the interface name that __GetActiveInterfaceName reports when
		/// request messages are built, while the service name stays "ConfigModuleService".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public ConfigModuleService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
				base(aMessage, aClientChannel, aOverrideInterfaceName) 
		{ 
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public ConfigModuleService_Proxy(IRemoteService aRemoteService) : 
				base(aRemoteService) 
		{ 
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public ConfigModuleService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
				base(aRemoteService, aOverrideInterfaceName) 
		{ 
		} 
		 

		[MethodImpl(MethodImplOptions.NoInlining)] 
		override protected string __GetInterfaceName() 
		{ 
			// Default interface name, used whenever no override name was passed to a constructor.
			return "ConfigModuleService"; 
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public virtual bool GetPartModuleList(int funId, out string dataXml, out string errMsg) 
		{ 
			// Starts a fresh request for GetPartModuleList; the service name is hard-coded and the
			// interface name comes from __GetActiveInterfaceName, so an override set in the
			// constructor takes effect here.
			__Message.InitializeRequestMessage(__ClientChannel, "ConfigModuleService", __GetActiveInterfaceName(), "GetPartModuleList"); 
			__Message.WriteInt32("funId", funId); 
			// FinalizeMessage must come after every Write call and before Dispatch, or the request
			// would not carry its parameters.
			__Message.FinalizeMessage(); 
			// Dispatch sends the request and loads the response into the same __Message, so the
			// Read calls below see server data only after this line.
			__ClientChannel.Dispatch(__Message); 
			 
			// Response fields are read by name, so "Result", "dataXml" and "errMsg" must match the
			// names and types the server writes.
			var __ReturnValue = __Message.ReadBoolean("Result"); 
			dataXml = __Message.ReadAnsiString("dataXml"); 
			errMsg = __Message.ReadAnsiString("errMsg"); 
			// Clearing empties the shared message so the next call on this proxy starts from a
			// blank request.
			__Message.Clear(); 

			return __ReturnValue; 
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public virtual bool GetAllSysModuleList(out string dataXml, out string errMsg) 
		{ 
			__Message.InitializeRequestMessage(__ClientChannel, "ConfigModuleService", __GetActiveInterfaceName(), "GetAllSysModuleList"); 
			// No parameters are written, so the request carries only the method name.
			__Message.FinalizeMessage(); 
			__ClientChannel.Dispatch(__Message); 
			 
			var __ReturnValue = __Message.ReadBoolean("Result"); 
			dataXml = __Message.ReadAnsiString("dataXml"); 
			errMsg = __Message.ReadAnsiString("errMsg"); 
			__Message.Clear(); 

			return __ReturnValue; 
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public virtual bool UpdateSysModuleList(string operName, string value, out string errMsg) 
		{ 
			__Message.InitializeRequestMessage(__ClientChannel, "ConfigModuleService", __GetActiveInterfaceName(), "UpdateSysModuleList"); 
			// Both strings are sent as ANSI strings, so the server receives them in that encoding.
			__Message.WriteAnsiString("operName", operName); 
			__Message.WriteAnsiString("value", value); 
			__Message.FinalizeMessage(); 
			__ClientChannel.Dispatch(__Message); 
			 
			var __ReturnValue = __Message.ReadBoolean("Result"); 
			errMsg = __Message.ReadAnsiString("errMsg"); 
			__Message.Clear(); 

			return __ReturnValue; 
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public virtual bool SaveDetailConfig(int funId, string configXml, string operType, out string errMsg) 
		{ 
			__Message.InitializeRequestMessage(__ClientChannel, "ConfigModuleService", __GetActiveInterfaceName(), "SaveDetailConfig"); 
			__Message.WriteInt32("funId", funId); 
			// configXml is written as an ANSI string even though XML read from
			// SelectSysModuleListByTableName arrives as UTF-8.
			__Message.WriteAnsiString("configXml", configXml); 
			__Message.WriteAnsiString("operType", operType); 
			__Message.FinalizeMessage(); 
			__ClientChannel.Dispatch(__Message); 
			 
			var __ReturnValue = __Message.ReadBoolean("Result"); 
			errMsg = __Message.ReadAnsiString("errMsg"); 
			__Message.Clear(); 

			return __ReturnValue; 
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public virtual bool SelectSysModuleListByTableName(int functionID, out string dataXml, out string errMsg) 
		{ 
			__Message.InitializeRequestMessage(__ClientChannel, "ConfigModuleService", __GetActiveInterfaceName(), "SelectSysModuleListByTableName"); 
			__Message.WriteInt32("functionID", functionID); 
			__Message.FinalizeMessage(); 
			__ClientChannel.Dispatch(__Message); 
			 
			var __ReturnValue = __Message.ReadBoolean("Result"); 
			// dataXml is read as UTF-8 here, while GetPartModuleList and GetAllSysModuleList read
			// it as ANSI; the read must match the encoding the server writes for this method.
			dataXml = __Message.ReadUtf8String("dataXml"); 
			errMsg = __Message.ReadAnsiString("errMsg"); 
			__Message.Clear(); 

			return __ReturnValue; 
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public virtual bool SelectTableByTableName(string tableName, out string dataXml, out string errMsg) 
		{ 
			__Message.InitializeRequestMessage(__ClientChannel, "ConfigModuleService", __GetActiveInterfaceName(), "SelectTableByTableName"); 
			__Message.WriteAnsiString("tableName", tableName); 
			__Message.FinalizeMessage(); 
			__ClientChannel.Dispatch(__Message); 
			 
			var __ReturnValue = __Message.ReadBoolean("Result"); 
			// The table name goes out as ANSI and the result comes back as UTF-8, so text outside
			// the ANSI range may not survive the request.
			dataXml = __Message.ReadUtf8String("dataXml"); 
			errMsg = __Message.ReadAnsiString("errMsg"); 
			__Message.Clear(); 

			return __ReturnValue; 
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public virtual bool UpdateModuleList(int functionID, string configDataXml, out string errMsg) 
		{ 
			__Message.InitializeRequestMessage(__ClientChannel, "ConfigModuleService", __GetActiveInterfaceName(), "UpdateModuleList"); 
			__Message.WriteInt32("functionID", functionID); 
			// configDataXml is sent as ANSI, the same way SaveDetailConfig sends configXml.
			__Message.WriteAnsiString("configDataXml", configDataXml); 
			__Message.FinalizeMessage(); 
			__ClientChannel.Dispatch(__Message); 
			 
			var __ReturnValue = __Message.ReadBoolean("Result"); 
			errMsg = __Message.ReadAnsiString("errMsg"); 
			__Message.Clear(); 

			return __ReturnValue; 
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public virtual bool SelectSysModuleList(out string dataXml, out string errMsg) 
		{ 
			__Message.InitializeRequestMessage(__ClientChannel, "ConfigModuleService", __GetActiveInterfaceName(), "SelectSysModuleList"); 
			__Message.FinalizeMessage(); 
			__ClientChannel.Dispatch(__Message); 
			 
			var __ReturnValue = __Message.ReadBoolean("Result"); 
			// Like the other select-style calls, this method reads dataXml as UTF-8.
			dataXml = __Message.ReadUtf8String("dataXml"); 
			errMsg = __Message.ReadAnsiString("errMsg"); 
			__Message.Clear(); 

			return __ReturnValue; 
		} 
	} 
	#endregion Proxy
}

namespace ContractMgrService.ROService.AdminTools.ConfigModuleAttrServer
{
	#region Coclass
	using System.Web; 
	using System.Runtime.CompilerServices;
	using RemObjects.SDK; 
	using RemObjects.SDK.Server; 

	/// <summary>
	/// Factory whose Create overloads hide the concrete proxy type, so callers depend only on
	/// IConfigModuleService.
	/// </summary>
	public class CoConfigModuleService 
	{
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public static IConfigModuleService Create(IMessage aMessage, IClientChannel aClientChannel) 
		{ 
			// A new proxy is built on each call, so separate Create calls never share a __Message.
			return new ConfigModuleService_Proxy(aMessage, aClientChannel);
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public static IConfigModuleService Create(IRemoteService aRemoteService) 
		{ 
			return new ConfigModuleService_Proxy(aRemoteService);
		} 
		 
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public CoConfigModuleService() 
		{ 
		} 
	} 
	#endregion Coclass
}
