/*
 * Static factory that returns a new ContractVarService_Proxy as IContractVarService, built either
 * from a message plus client channel or from a remote service; the instance constructor keeps no
 * state.
 */
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
  public class CoContractVarService 
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IContractVarService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new ContractVarService_Proxy(aMessage, aClientChannel);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IContractVarService Create(IRemoteService aRemoteService)
    {
      return new ContractVarService_Proxy(aRemoteService);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CoContractVarService()
      : base()
    {

    }
  }
}
