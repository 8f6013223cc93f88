/*
 * Client-side proxy for the remote CompanyInfoService over the RemObjects SDK. Each method starts
 * a request on the proxy's message, writes its inputs by name and dispatches it over the client
 * channel. It then reads Result and its out values by name and clears the message so it can be
 * reused. Parameter names such as "dataXml", "errMsg" and "companyIcon" must match what the server
 * side reads and writes. CoCompanyInfoService is a factory that hands the proxy back typed only as
 * ICompanyInfoService.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Client;

namespace ContractMgrService.ROService.AdminTools.CompanyInfoServer
{
	public class CompanyInfoService_Proxy : Proxy, ICompanyInfoService
	{
		public CompanyInfoService_Proxy (IMessage aMessage, IClientChannel aClientChannel) : base (aMessage, aClientChannel) {}
		
		public CompanyInfoService_Proxy (IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base (aMessage, aClientChannel, aOverrideInterfaceName) {}
		
		public CompanyInfoService_Proxy (IRemoteService aRemoteService) : base (aRemoteService) {}
		
		public CompanyInfoService_Proxy (IRemoteService aRemoteService, string aOverrideInterfaceName) : base (aRemoteService, aOverrideInterfaceName) {}

		/// <summary>
		/// Default interface name; the constructors taking aOverrideInterfaceName let a different
		/// name be supplied, which is passed as __GetActiveInterfaceName() in each request.
		/// </summary>
		protected override string __GetInterfaceName()
		{
			return "CompanyInfoService";
		}
		
		public virtual bool Load(out string dataXml, out string errMsg)
		{
			// Load sends no parameters, so the request is finalized right after it is initialized.
			__Message.InitializeRequestMessage(__ClientChannel, "CompanyInfoService", __GetActiveInterfaceName(), "Load");
		
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			// The response fields are read by name after Dispatch returns, so the call blocks
			// until the server replies.
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			// Clearing the message after reading leaves it empty for the next call on this proxy.
			__Message.Clear();
		
			return __Result;
		}
		
		public virtual bool Save(string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "CompanyInfoService", __GetActiveInterfaceName(), "Save");
			
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
		
			return __Result;
		}
		
		public virtual bool SaveIcon(Binary companyIcon, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "CompanyInfoService", __GetActiveInterfaceName(), "SaveIcon");
			
			// The icon goes through the generic Write with its type, not a typed helper like
			// WriteAnsiString.
			__Message.Write("companyIcon", companyIcon, typeof(Binary));
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
		
			return __Result;
		}

	}

	/// <summary>
	/// Callers obtain the service through these factory methods and work only with the interface,
	/// not the proxy class.
	/// </summary>
	public class CoCompanyInfoService
	{
		public static ICompanyInfoService Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			return new CompanyInfoService_Proxy(aMessage, aClientChannel);
		}
		
		public static ICompanyInfoService Create(IRemoteService aRemoteService)
		{
			return new CompanyInfoService_Proxy(aRemoteService);
		}
	}
}
