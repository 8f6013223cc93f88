/*
 * Factory that hides the proxy class and returns an IMulConditionQueryCtrl from either a
 * message/channel pair or a remote service.
 */
namespace MinoLix.CreateControls
{
  using RemObjects.SDK;

  public class CoMulConditionQueryCtrl
  {
    public static IMulConditionQueryCtrl Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new MulConditionQueryCtrl_Proxy(aMessage, aClientChannel);
    }

    public static IMulConditionQueryCtrl Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new MulConditionQueryCtrl_Proxy(aRemoteService);
    }
  }
}
