/*
 * Factory that hides MulConditionQueryCtrl_Proxy behind IMulConditionQueryCtrl, creating a new
 * proxy on each call from either a message and channel or an IRemoteService.
 */
using System.Web;
using MinoLix.WorkFlowClient;

namespace MinoLix.CreateControls
{
	using RemObjects.SDK;
	
	public class CoMulConditionQueryCtrl
	{
		public static IMulConditionQueryCtrl Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			return new MulConditionQueryCtrl_Proxy(aMessage, aClientChannel);
		}
		
		public static IMulConditionQueryCtrl Create(IRemoteService aRemoteService)
		{
			return new MulConditionQueryCtrl_Proxy(aRemoteService);
		}
	}
}
