using RemObjects.SDK;

namespace ContractMgrService.ROService.HelpServer
{
  /// <summary>
  /// Summary description for CoHelpService.
  /// </summary>
  public class CoHelpService
  {
    public CoHelpService()
    {
    }

    /// <summary>
    /// Creates an instance of IHelpService and returns it.
    /// </summary>
    /// <returns>An instance of IHelpService created through AMessage.</returns>
    public static IHelpService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      // Each call builds a new proxy over the given message and channel, so callers that share a
      // message instance must not use two proxies at once.
      return new HelpService_Proxy(aMessage, aClientChannel);
    }

    /// <summary>
    /// Creates an instance of IHelpService and returns it.
    /// </summary>
    /// <param name="aRemoteService">The RemoteService to use for communicating with the Service.</param>
    /// <returns>An instance of IHelpService created through AChannel.</returns>
    public static IHelpService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      // The proxy takes its message and channel from the remote service object instead of from
      // separate arguments.
      return new HelpService_Proxy(aRemoteService);
    }
  }
}
