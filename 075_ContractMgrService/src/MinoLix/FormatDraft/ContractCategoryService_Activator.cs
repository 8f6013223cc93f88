namespace MinoLix.FormatDraft
{
  #pragma warning disable 1591


  using RemObjects.SDK;
  using RemObjects.SDK.Types;
  using RemObjects.SDK.Server;

  // BEWARE: Do not change the names and order of the classes and methods in the public interfaces

  [ActivatorAttribute()]
  public class ContractCategoryService_Activator : ServiceActivator
  {
    /// <summary>
    /// The RemObjects server uses this activator to create service instances for incoming calls.
    /// </summary>
    public ContractCategoryService_Activator()
    : base()
    {
    }

    public override IROService CreateInstance()
    {
      // A new ContractCategoryService is created on every CreateInstance call.
      return new ContractCategoryService();
    }
  }
}
