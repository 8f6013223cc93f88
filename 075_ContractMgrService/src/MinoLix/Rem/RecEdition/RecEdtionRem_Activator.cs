/*
 * Creates a new RecEdtionRem object each time the server calls CreateInstance.
 */
namespace MinoLix.Rem.RecEdition
{
  using RemObjects.SDK;
  using RemObjects.SDK.Types;
  using RemObjects.SDK.Server;

  [RemObjects.SDK.ActivatorAttribute()]
  public class RecEdtionRem_Activator : RemObjects.SDK.Server.ServiceActivator
  {
    public RecEdtionRem_Activator()
    {
    }
    
    public override IROService CreateInstance()
    {
      return new RecEdtionRem();
    }
  }
}
