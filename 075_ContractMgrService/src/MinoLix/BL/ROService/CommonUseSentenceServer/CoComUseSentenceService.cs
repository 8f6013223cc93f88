namespace MinoLix.BL.ROService.CommonUseSentenceServer
{
  using RemObjects.SDK;
  
  /// <summary>
  /// CoClass class for class ComUseSentenceService.
  /// This class will provide you a lightweight mechanism to 
  ///  create the proxy implementing the IComUseSentenceService interface.
  /// </summary>
  public class CoComUseSentenceService
  {
    
    /// <summary>
    /// Creates a new proxy/service implementing the IComUseSentenceService interface
    ///  passing it the RemObjects.SDK.IMessage and RemObjects.SDK.IClientChannel.
    /// </summary>
    /// <param name="aMessage">
    /// A request message.
    /// </param>
    /// <param name="aClientChannel">
    /// A client-side proxy channel.
    /// </param>
    /// <returns>
    /// New proxy/service class implementing the IComUseSentenceService interface.
    /// </returns>
    public static IComUseSentenceService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      // The proxy created here shares the given message and channel.
      return new ComUseSentenceService_Proxy(aMessage, aClientChannel);
    }

    /// <summary>
    /// Creates a new proxy/service implementing the IComUseSentenceService interface
    ///  by dispatching through the RemObjects.SDK.IRemoteService instance.
    /// </summary>
    /// <param name="aRemoteService">
    /// An IRemoteService composed proxy/service.
    /// </param>
    /// <returns>
    /// New proxy/service class implementing the IComUseSentenceService interface.
    /// </returns>
    public static IComUseSentenceService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      // This overload builds the proxy on the remote service component.
      return new ComUseSentenceService_Proxy(aRemoteService);
    }
  }
}
