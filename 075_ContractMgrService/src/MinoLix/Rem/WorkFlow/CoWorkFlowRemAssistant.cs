/*
 * Static factory for the workflow assistant client. Both Create overloads wrap the given message
 * and channel, or the remote service, in a new WorkFlowRemAssistant_Proxy and return it as
 * IWorkFlowRemAssistant. Each call yields a fresh proxy, and the constructor keeps no state.
 */
using System.Data.SqlClient;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using MinoLix.Util.Xml;
using System.Runtime.CompilerServices;

namespace MinoLix.Rem.WorkFlow
{
    public class CoWorkFlowRemAssistant
    {
        /// <summary>Class to create proxy for the server object</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IWorkFlowRemAssistant Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return (IWorkFlowRemAssistant)new WorkFlowRemAssistant_Proxy(aMessage, aClientChannel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IWorkFlowRemAssistant Create(IRemoteService aRemoteService)
        {
            return (IWorkFlowRemAssistant)new WorkFlowRemAssistant_Proxy(aRemoteService);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CoWorkFlowRemAssistant()
        {
        }
    }
}
