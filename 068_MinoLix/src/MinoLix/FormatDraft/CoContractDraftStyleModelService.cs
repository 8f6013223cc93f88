/*
 * Static factory that hands out ContractDraftStyleModelService_Proxy objects typed as
 * IContractDraftStyleModelService, so callers hold only the interface. Each Create call builds a
 * new proxy from either a message plus client channel or a remote service.
 */
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
  public class CoContractDraftStyleModelService 
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IContractDraftStyleModelService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new ContractDraftStyleModelService_Proxy(aMessage, aClientChannel);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IContractDraftStyleModelService Create(IRemoteService aRemoteService)
    {
      return new ContractDraftStyleModelService_Proxy(aRemoteService);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CoContractDraftStyleModelService()
      : base()
    {

    }
  }
}
