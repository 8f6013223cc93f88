/*
 * Client-side RemObjects SDK proxy for the remote MulQueryFieldConfigService. Each method starts
 * the shared request message with the method name, writes its inputs by name, finalizes and
 * dispatches the message, then reads the Boolean Result followed by the out strings. Because one
 * __Message is reused and cleared after each reply, calls on one instance should run one after
 * another. CoMulQueryFieldConfigService creates the proxy and returns it typed as the interface.
 */
using System;
using System.Data.OleDb;
using RemObjects.SDK;

namespace ContractMgrService.ROService.Configuration.MulQueryFieldConfigServer
{
	public class MulQueryFieldConfigService_Proxy : RemObjects.SDK.Proxy, IMulQueryFieldConfigService, RemObjects.SDK.IROService
	{

		public MulQueryFieldConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
		{
		}
		
		public MulQueryFieldConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}
		
		public MulQueryFieldConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
		{
		}
		
		/// <summary>
		/// Passes the override interface name to the base class; __GetActiveInterfaceName supplies
		/// the name used in requests.
		/// </summary>
		public MulQueryFieldConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
		{
		}
		
		protected override string __GetInterfaceName()
		{
			// Matches the service name written literally into every request of this proxy.
			return "MulQueryFieldConfigService";
		}
		
		public virtual bool Update(String valuesList, int funID, String userID, out String errMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "MulQueryFieldConfigService", this.__GetActiveInterfaceName(), "Update");
			// valuesList and userID travel as ANSI strings and funID as a 32-bit integer, each
			// under its own parameter name.
			this.__Message.WriteAnsiString("valuesList", valuesList);
			this.__Message.WriteInt32("funID", funID);
			this.__Message.WriteAnsiString("userID", userID);

			this.__Message.FinalizeMessage();
			this.__ClientChannel.Dispatch(this.__Message);
			
			// Only errMsg comes back besides Result; Update returns no data.
			bool __result = this.__Message.ReadBoolean("Result");

			errMsg = this.__Message.ReadAnsiString("errMsg");

			this.__Message.Clear();
			
			return __result;
		}
		
		/// <summary>
		/// Sends just the table name; the schema comes back as text in dataXml.
		/// </summary>
		public virtual bool GetSchema(String tableName, out String dataXml, out String errMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "MulQueryFieldConfigService", this.__GetActiveInterfaceName(), "GetSchema");
			this.__Message.WriteAnsiString("tableName", tableName);

			this.__Message.FinalizeMessage();
			this.__ClientChannel.Dispatch(this.__Message);
			
			// Result is read first, then dataXml, then errMsg.
			bool __result = this.__Message.ReadBoolean("Result");

			dataXml = this.__Message.ReadAnsiString("dataXml");
			errMsg = this.__Message.ReadAnsiString("errMsg");

			this.__Message.Clear();
			
			return __result;
		}
		
		public virtual bool GetConfig(int funID, String userID, out String dataXml, out String errMsg)
		{
			// The same funID and userID pair that Update writes, here used to fetch the stored
			// configuration.
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "MulQueryFieldConfigService", this.__GetActiveInterfaceName(), "GetConfig");
			this.__Message.WriteInt32("funID", funID);
			this.__Message.WriteAnsiString("userID", userID);

			this.__Message.FinalizeMessage();
			this.__ClientChannel.Dispatch(this.__Message);
			
			bool __result = this.__Message.ReadBoolean("Result");

			dataXml = this.__Message.ReadAnsiString("dataXml");
			errMsg = this.__Message.ReadAnsiString("errMsg");

			// Clears the reused message so the next call starts from an empty request.
			this.__Message.Clear();
			
			return __result;
		}
		
	}
	/// <summary>
	/// Static factory; callers get the interface type, not the concrete proxy.
	/// </summary>
	public class CoMulQueryFieldConfigService
	{
		
		public static IMulQueryFieldConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
		{
			return new MulQueryFieldConfigService_Proxy(aMessage, aClientChannel);
		}

		public static IMulQueryFieldConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
		{
			return new MulQueryFieldConfigService_Proxy(aRemoteService);
		}
	}		
}
