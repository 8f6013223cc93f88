/*
 * Client proxy for the remote AssBinaryConfigService. Each method writes its arguments into the
 * shared __Message, sends it through __ClientChannel, and reads back a boolean result plus the
 * dataXml and errMsg strings. CoAssBinaryConfigService builds proxies from either a message and
 * channel pair or an IRemoteService.
 */
using RemObjects.SDK;

namespace DalleNix
{
	public class AssBinaryConfigService_Proxy : RemObjects.SDK.Proxy, IAssBinaryConfigService, RemObjects.SDK.IROService 
	{
		public AssBinaryConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) 
		{
		}
        
		public AssBinaryConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) 
		{
		}
        
		public AssBinaryConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) 
		{
		}
        
		public AssBinaryConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) 
		{
		}
        
		/// <summary>
		/// The fixed service name the proxy targets; the constructors that take
		/// aOverrideInterfaceName pass that name on to the base class.
		/// </summary>
		protected override string __GetInterfaceName() 
        {
			return "AssBinaryConfigService";
		}
        
		/// <summary>
		/// Sends innerXml as an ANSI string; when the result is false, errMsg carries the server's
		/// message.
		/// </summary>
		public virtual bool GetAssBinaryData(string innerXml, out string dataXml, out string errMsg) 
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ObroTo", this.__GetActiveInterfaceName(), "GetAssBinaryData");
			__Message.WriteAnsiString("innerXml", innerXml);
			__Message.FinalizeMessage();
			// Dispatch sends the request and waits for the reply, so the reads below see the
			// response that comes back in the same __Message.
			__ClientChannel.Dispatch(__Message);
			bool result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			// Clearing after the reads leaves the shared __Message empty for the next call on this
			// proxy.
			__Message.Clear();
			return result;
		}
        
		/// <summary>
		/// Same request and reply sequence as GetAssBinaryData, but with a single Int32 argument.
		/// </summary>
		public virtual bool CreateAssBtn(int funcode, out string dataXml, out string errMsg) 
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ObroTo", this.__GetActiveInterfaceName(), "CreateAssBtn");
			__Message.WriteInt32("funcode", funcode);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return result;
		}
	}
    
	/// <summary>
	/// The factory methods return the interface type, so callers do not depend on the proxy class.
	/// </summary>
	public class CoAssBinaryConfigService 
	{
		public static IAssBinaryConfigService Create(IMessage aMessage, IClientChannel aClientChannel) 
		{
			return new AssBinaryConfigService_Proxy(aMessage, aClientChannel);
		}
        
		public static IAssBinaryConfigService Create(IRemoteService aRemoteService) 
		{
			return new AssBinaryConfigService_Proxy(aRemoteService);
		}
	}
}
