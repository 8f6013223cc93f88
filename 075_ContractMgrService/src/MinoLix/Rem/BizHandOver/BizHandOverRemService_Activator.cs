/*
 * Supplies the server with BizHandOverRemService objects: every CreateInstance call constructs a
 * new service and returns it as IROService.
 */
namespace MinoLix.Rem.BizHandOver
{
  using RemObjects.SDK;
  using RemObjects.SDK.Types;

  using RemObjects.SDK.Server;
  
  
  [RemObjects.SDK.ActivatorAttribute()]
  public class BizHandOverRemService_Activator : RemObjects.SDK.Server.ServiceActivator
  {
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BizHandOverRemService_Activator()
    {
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override RemObjects.SDK.IROService CreateInstance()
    {
      // Nothing is cached here, so two calls give two separate objects.
      return new BizHandOverRemService();
    }
  }
}
