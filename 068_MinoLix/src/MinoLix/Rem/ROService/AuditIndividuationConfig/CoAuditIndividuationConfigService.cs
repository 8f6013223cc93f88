namespace MinoLix.Rem.ROService.AuditIndividuationConfig
{
  using System.IO.IsolatedStorage;
  using RemObjects.SDK;

  /// <summary>
  /// Helper class used for Class Factory of 
  /// ROService and Proxy ojects
  /// </summary>

  public class CoAuditIndividuationConfigService
  {
    /// <summary>
    /// Both factories return the proxy typed as the interface, so callers depend only on
    /// IAuditIndividuationConfigService.
    /// </summary>
    public static IAuditIndividuationConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new AuditIndividuationConfigService_Proxy(aMessage, aClientChannel);
    }

    public static IAuditIndividuationConfigService Create( RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new AuditIndividuationConfigService_Proxy(aRemoteService);
    }

  }
}
