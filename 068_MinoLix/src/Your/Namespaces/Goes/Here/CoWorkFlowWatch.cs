/*
 * Factory for IWorkFlowWatch clients: both Create overloads return a new WorkFlowWatch_Proxy,
 * built either from a message and channel or from an IRemoteService.
 */
using RemObjects.SDK;

namespace Your.Namespaces.Goes.Here
{
    public class CoWorkFlowWatch
    {

        public static IWorkFlowWatch Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new WorkFlowWatch_Proxy(aMessage, aClientChannel);
        }

        public static IWorkFlowWatch Create(IRemoteService aRemoteService)
        {
            return new WorkFlowWatch_Proxy(aRemoteService);
        }

    }

}
