/*
 * Client-side proxy for a remote service built on the RemObjects SDK. The interface declares one
 * call, the proxy turns that call into a request message, and CoApproveRecordService offers static
 * factories that return the proxy through the interface. GetAssistanceData writes an integer and
 * two strings, sends them through the channel's Dispatch, and then reads a Boolean result and two
 * output strings from the same message.
 */
namespace MinoLix.Rem.WorkFlow {
	using RemObjects.SDK;
	using RemObjects.SDK.Server;
	using RemObjects.SDK.Client;
	
	
	public interface IApproveRecordService : RemObjects.SDK.IROService {
		
		bool GetAssistanceData(int GNID, string SourceID, string userID, out string dataXml, out string errMsg);
	}
	
	
	public class ApproveRecordService_Proxy : RemObjects.SDK.Proxy, IApproveRecordService {
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ApproveRecordService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
				base(aMessage, aClientChannel) {
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ApproveRecordService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
				base(aMessage, aClientChannel, aOverrideInterfaceName) {
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ApproveRecordService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
				base(aRemoteService) {
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ApproveRecordService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
				base(aRemoteService, aOverrideInterfaceName) {
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string __GetInterfaceName() {
			return "ApproveRecordService";
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetAssistanceData(int GNID, string SourceID, string userID, out string dataXml, out string errMsg) {
			// The request names the service library "WorkFlowRem" and the method
			// "GetAssistanceData". The parameters follow in declaration order, and the message is
			// finalized only after all three are written, just before Dispatch.
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowRem", this.__GetActiveInterfaceName(), "GetAssistanceData");
			this.__Message.WriteInt32("GNID", GNID);
			this.__Message.WriteAnsiString("SourceID", SourceID);
			this.__Message.WriteAnsiString("userID", userID);
			this.__Message.FinalizeMessage();
			base.__ClientChannel.Dispatch(this.__Message);
			// Once Dispatch returns, the same message object holds the reply. The values are read
			// by name: Result first, then dataXml and errMsg.
			bool rtn = this.__Message.ReadBoolean("Result");
			dataXml = this.__Message.ReadAnsiString("dataXml");
			errMsg = this.__Message.ReadAnsiString("errMsg");
			// Clearing resets the proxy's single message object so the next call starts empty; the
			// reply values were already copied into rtn and the out parameters.
			this.__Message.Clear();
			return rtn;
		}
	}
	
	
	/// <summary>
	/// Lets callers obtain an IApproveRecordService without naming the proxy class; each Create
	/// call returns a new proxy.
	/// </summary>
	public class CoApproveRecordService {
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static IApproveRecordService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
			return new ApproveRecordService_Proxy(aMessage, aClientChannel);
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static IApproveRecordService Create(RemObjects.SDK.IRemoteService aRemoteService) {
			return new ApproveRecordService_Proxy(aRemoteService);
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CoApproveRecordService() {
		}
	}
}
