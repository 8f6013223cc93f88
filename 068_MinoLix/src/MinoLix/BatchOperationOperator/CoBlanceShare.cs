/*
 * Factory that returns an IBlanceShare backed by a new BlanceShare_Proxy, built from either a
 * message and channel or an IRemoteService.
 */
using System.Web;
using MinoLix.WorkFlowClient;

namespace MinoLix.BatchOperationOperator
{
	using RemObjects.SDK;
	
	public class CoBlanceShare
	{
		public static IBlanceShare Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			return new BlanceShare_Proxy(aMessage, aClientChannel);
		}
		
		public static IBlanceShare Create(IRemoteService aRemoteService)
		{
			return new BlanceShare_Proxy(aRemoteService);
		}
	}
}
