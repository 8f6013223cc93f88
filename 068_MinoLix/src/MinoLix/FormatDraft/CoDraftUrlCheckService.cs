/*
 * Static factory that wraps DraftUrlCheckService_Proxy behind IDraftUrlCheckService, building a
 * fresh proxy on each Create call from either a message with a client channel or a remote service.
 */
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
  public class CoDraftUrlCheckService 
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IDraftUrlCheckService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new DraftUrlCheckService_Proxy(aMessage, aClientChannel);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IDraftUrlCheckService Create(IRemoteService aRemoteService)
    {
      return new DraftUrlCheckService_Proxy(aRemoteService);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CoDraftUrlCheckService()
      : base()
    {

    }
  }
}
