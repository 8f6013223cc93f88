/*
 * Factory that returns CommonModelRem_Proxy as ICommonModelRem, built either from a message and
 * client channel or from an existing remote service.
 */
using RemObjects.SDK;

namespace MinoLix.Rem.CommonModel
{
  public class CoCommonModelRem
  {
    public static ICommonModelRem Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new CommonModelRem_Proxy(aMessage, aClientChannel);
    }

    public static ICommonModelRem Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new CommonModelRem_Proxy(aRemoteService);
    }
  }
}
