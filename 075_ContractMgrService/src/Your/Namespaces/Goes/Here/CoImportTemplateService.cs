using RemObjects.SDK;


namespace Your.Namespaces.Goes.Here
{
  /// <summary>
  /// A class for creating IImportTemplateService instances
  /// </summary>
  public class CoImportTemplateService
  {
    /// <summary>
    /// Creates a IImportTemplateService instance that binds to a server via channel.
    /// </summary>
    public static IImportTemplateService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) 
    {
      // Returns the proxy typed as the interface so callers depend only on IImportTemplateService.
      return new ImportTemplateService_Proxy(aMessage, aClientChannel);
    }

    /// <summary>
    /// Calls services via a message as a carrier, using remote service proxy.
    /// </summary>
    public static IImportTemplateService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new ImportTemplateService_Proxy(aRemoteService);
    }
  }
}
