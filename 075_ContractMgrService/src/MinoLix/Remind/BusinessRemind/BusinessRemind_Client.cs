/*
 * Gives clients typed access to the remote BusinessRemind service through the RemObjects SDK.
 * IBusinessRemind declares the call, BusinessRemind_Proxy carries it out, and CoBusinessRemind
 * creates proxies from either a message plus channel or a remote service. The proxy writes each
 * argument into its message, dispatches the message over the client channel, and reads Result and
 * errMsg back from the same message. It then clears the message for the next call. Because one
 * message object is reused, a proxy should not be used for overlapping calls.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;
using RemObjects.SDK.BinMessage;

namespace MinoLix.Remind.BusinessRemind
{
	///<summary>
	///Remotable interface IBusinessRemind - this interface provides strongly-typed access to the remote methods of the service
	///</summary>
	public interface IBusinessRemind
	{
        /// <summary>
        /// Returns the remote result, with the server's error text in errMsg.
        /// </summary>
        bool SaveBusinessRemindInfo(int funId, string sourceCode, string userId, string ReminEmpCodeList, string ReminSay,out string errMsg);
	}

	///<summary>
	///IROService implementation of the IBusinessRemind Interface - client proxy object used to call remote methods of the service
	///</summary>
	public class BusinessRemind_Proxy : RemObjects.SDK.Proxy, IBusinessRemind, RemObjects.SDK.IROService
	{
		public BusinessRemind_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
		{
		}
		
		/// <summary>
		/// The override name replaces the interface name used when building requests.
		/// </summary>
		public BusinessRemind_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}
		
		public BusinessRemind_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
		{
		}
		
		public BusinessRemind_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
		{
		}

		/// <summary>
		/// Service name written into every request message.
		/// </summary>
		protected override string __GetInterfaceName()
		{
		   return "BusinessRemind";
		}	
		
		public virtual bool SaveBusinessRemindInfo(int funId, string sourceCode, string userId, string ReminEmpCodeList, string ReminSay, out string errMsg)
		{
		   // Starts a request for SaveBusinessRemindInfo, using the active interface name, which
		   // may be an override given to the constructor.
		   __Message.InitializeRequestMessage(this.__ClientChannel, "BusinessRemind", this.__GetActiveInterfaceName(), "SaveBusinessRemindInfo");
			__Message.WriteInt32("funId", funId);
			// String arguments are sent as Ansi strings, not wide strings.
			__Message.WriteAnsiString("sourceCode", sourceCode);
			__Message.WriteAnsiString("userId", userId);
			__Message.WriteAnsiString("ReminEmpCodeList", ReminEmpCodeList);
			__Message.WriteAnsiString("ReminSay", ReminSay);
			__Message.FinalizeMessage();
			// After Dispatch returns, the same message holds the server's response, which the next
			// lines read.
			__ClientChannel.Dispatch(this.__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			 // Clears the message so that the next call on this proxy starts empty.
			 __Message.Clear();
			return __result;
		}
	}		

	///<summary>
	///Helper object for creating channels and the BusinessRemind_Proxy objects
	///</summary>
	public class CoBusinessRemind
	{    
		/// <summary>
		/// Builds a proxy from an explicit message and client channel.
		/// </summary>
		public static IBusinessRemind Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
		{
			return new BusinessRemind_Proxy(aMessage, aClientChannel);
		}
		/// <summary>
		/// Builds a proxy from a remote service object, which supplies its message and channel.
		/// </summary>
		public static IBusinessRemind Create(RemObjects.SDK.IRemoteService aRemoteService)
		{
			return new BusinessRemind_Proxy(aRemoteService);
		}
	}
}
