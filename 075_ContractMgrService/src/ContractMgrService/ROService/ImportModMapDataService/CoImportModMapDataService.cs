using RemObjects.SDK;

namespace ContractMgrService.ROService.ImportModMapDataService
{
  public class CoImportModMapDataService
  {
    public CoImportModMapDataService()
    {
    }
    
    /// <summary>
    /// Creates an instance of IImportModMapDataService and returns it.
    /// </summary>
    /// <returns>An instance of IImportModMapDataService created through AMessage.</returns>
    public static IImportModMapDataService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      // Uses the proxy constructor that keeps the default interface name.
      return new ImportModMapDataService_Proxy(aMessage, aClientChannel);
    }
    
    /// <summary>
    /// Creates an instance of IImportModMapDataService and returns it.
    /// </summary>
    /// <param name="aRemoteService">The RemoteService to use for communicating with the Service.</param>
    /// <returns>An instance of IImportModMapDataService created through AChannel.</returns>
    public static IImportModMapDataService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new ImportModMapDataService_Proxy(aRemoteService);
    }
  }
}
