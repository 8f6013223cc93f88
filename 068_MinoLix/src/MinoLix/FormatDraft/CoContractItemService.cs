// Implements a helper class allowing you to create instances of the ContractItemService service.

namespace MinoLix.FormatDraft
{
  using RemObjects.SDK;
  
  /// <summary>
  /// Factory that returns the proxy behind the IContractItemService interface, so callers need not
  /// name the proxy type.
  /// </summary>
  public class CoContractItemService   
  {
      public static IContractItemService Create(IMessage aMessage, IClientChannel aClientChannel)
      {
        return new ContractItemService_Proxy(aMessage, aClientChannel);
      }

      public static IContractItemService Create(IRemoteService aRemoteService)
      {
        return new ContractItemService_Proxy(aRemoteService);
      }

      public CoContractItemService()
      {
      }
  }
}
