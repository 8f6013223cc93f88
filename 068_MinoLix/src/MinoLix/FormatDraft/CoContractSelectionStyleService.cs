/*
 * Static factory that returns ContractSelectionStyleService_Proxy objects typed as
 * IContractSelectionStyleService. One Create overload takes an explicit message and client
 * channel, the other a remote service, and each call builds a fresh proxy.
 */
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
  public class CoContractSelectionStyleService 
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IContractSelectionStyleService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new ContractSelectionStyleService_Proxy(aMessage, aClientChannel);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IContractSelectionStyleService Create(IRemoteService aRemoteService)
    {
      return new ContractSelectionStyleService_Proxy(aRemoteService);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CoContractSelectionStyleService()
      : base()
    {

    }
  }
}
