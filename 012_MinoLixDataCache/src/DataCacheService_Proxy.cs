/*
 * Acts as the client-side RemObjects SDK proxy for the remote interface "DataCacheService" in the
 * library "NewLibrary". Each call writes its arguments into the proxy's message, sends it through
 * the client channel, and reads the boolean result and the dataXml out parameter from the reply.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;


namespace MinoLix.DataCache
{
	public class DataCacheService_Proxy : Proxy, IDataCacheService, IROService
	{
		public DataCacheService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
				base(aMessage, aClientChannel)
		{
		}
		
		public DataCacheService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
				base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}
		
		public DataCacheService_Proxy(IRemoteService aRemoteService) : 
				base(aRemoteService)
		{
		}
		
		public DataCacheService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
				base(aRemoteService, aOverrideInterfaceName)
		{
		}
		
		
		/// <summary>
		/// The name used when no override is given in the constructor.
		/// </summary>
		protected override string __GetInterfaceName()
		{
			return  "DataCacheService";
		}
	
		
		/// <summary>
		/// The steps must stay in this order: initialize, write, finalize, dispatch, read, then
		/// clear. Clear empties the shared message so the next call on this proxy starts fresh.
		/// </summary>
		public virtual bool Load(string type, out string dataXml)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "Load");
			__Message.WriteAnsiString("type", type);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("result");
			dataXml = __Message.ReadAnsiString("dataXml");
			__Message.Clear();
 
			return __Result;
		}
		
		public virtual bool Refresh(string type, out string dataXml)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "Refresh");
			__Message.WriteAnsiString("type", type);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			// The reply fields are read by name: the boolean "Result" first, then the "dataXml"
			// out parameter.
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			__Message.Clear();
 
			return __Result;
		}
	}
}
