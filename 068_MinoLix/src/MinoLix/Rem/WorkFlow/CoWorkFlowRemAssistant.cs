/*
 * Static factories build a WorkFlowRemAssistant_Proxy either from a message plus a client channel
 * or from a remote service. Each call returns a new proxy typed as IWorkFlowRemAssistant, so
 * callers depend only on that interface.
 */
namespace MinoLix.Rem.WorkFlow {
	using RemObjects.SDK;
	using RemObjects.SDK.Server;
	using RemObjects.SDK.Client;
	
	
	
	public class CoWorkFlowRemAssistant {
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static IWorkFlowRemAssistant Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
			return new WorkFlowRemAssistant_Proxy(aMessage, aClientChannel);
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static IWorkFlowRemAssistant Create(RemObjects.SDK.IRemoteService aRemoteService) {
			return new WorkFlowRemAssistant_Proxy(aRemoteService);
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CoWorkFlowRemAssistant() {
		}
	}
}
