/*
 * Builds GridColumnCaptionConfigService_Proxy objects and returns them typed as
 * IGridColumnCaptionConfigService. It builds them either from a message and client channel or from
 * an IRemoteService, so callers never name the proxy class.
 */
namespace Your.Namespaces.Goes.Here
{
  using RemObjects.SDK;

  public class CoGridColumnCaptionConfigService
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IGridColumnCaptionConfigService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new GridColumnCaptionConfigService_Proxy(aMessage, aClientChannel);
    }
	
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IGridColumnCaptionConfigService Create(IRemoteService aRemoteService)
    {
      return new GridColumnCaptionConfigService_Proxy(aRemoteService);
    }
  }
}
