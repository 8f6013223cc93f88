namespace ContractMgrService.ROService.Logic.Configuration
{
  using RemObjects.SDK;
  
  /// <summary>
  /// CoClass class for class TabSheetConfigService.
  /// This class will provide you a lightweight mechanism to 
  ///  create the proxy implementing the ITabSheetConfigService interface.
  /// </summary>
  public class CoTabSheetConfigService
  {
    
    /// <summary>
    /// Creates a new proxy/service implementing the ITabSheetConfigService interface
    ///  passing it the RemObjects.SDK.IMessage and RemObjects.SDK.IClientChannel.
    /// </summary>
    /// <param name="aMessage">
    /// A request message.
    /// </param>
    /// <param name="aClientChannel">
    /// A client-side proxy channel.
    /// </param>
    /// <returns>
    /// New proxy/service class implementing the ITabSheetConfigService interface.
    /// </returns>
    public static ContractMgrService.ROService.Logic.Configuration.ITabSheetConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      // Each call builds a new proxy that shares the given message and channel.
      return new ContractMgrService.ROService.Logic.Configuration.TabSheetConfigService_Proxy(aMessage, aClientChannel);
    }

    /// <summary>
    /// Creates a new proxy/service implementing the ITabSheetConfigService interface
    ///  by dispatching through the RemObjects.SDK.IRemoteService instance.
    /// </summary>
    /// <param name="aRemoteService">
    /// An IRemoteService composed proxy/service.
    /// </param>
    /// <returns>
    /// New proxy/service class implementing the ITabSheetConfigService interface.
    /// </returns>
    public static ContractMgrService.ROService.Logic.Configuration.ITabSheetConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      // This overload takes its message and channel from the remote service component.
      return new ContractMgrService.ROService.Logic.Configuration.TabSheetConfigService_Proxy(aRemoteService);
    }
  }
}
