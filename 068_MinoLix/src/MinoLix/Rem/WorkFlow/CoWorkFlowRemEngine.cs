/*
 * Creates client-side proxies for the IWorkFlowRemEngine interface by wrapping a
 * WorkFlowRemEngine_Proxy around either a message and client channel pair or an existing remote
 * service, and hands callers only the interface type.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK;
using System.Runtime.CompilerServices;

namespace MinoLix.Rem.WorkFlow
{
    public class CoWorkFlowRemEngine
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CoWorkFlowRemEngine()
        {
        }
        /// <summary>
        /// Passes the message and channel straight to the proxy constructor, with no argument
        /// checks here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::MinoLix.Rem.WorkFlow.IWorkFlowRemEngine Create(global::RemObjects.SDK.IMessage aMessage, global::RemObjects.SDK.IClientChannel aClientChannel) {
			return new global::MinoLix.Rem.WorkFlow.WorkFlowRemEngine_Proxy(aMessage, aClientChannel);
		}
		/// <summary>
		/// Overload for callers that already hold an IRemoteService, which goes to the proxy as is.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::MinoLix.Rem.WorkFlow.IWorkFlowRemEngine Create(global::RemObjects.SDK.IRemoteService aRemoteService) {
			return new global::MinoLix.Rem.WorkFlow.WorkFlowRemEngine_Proxy(aRemoteService);
		}
    }
}
