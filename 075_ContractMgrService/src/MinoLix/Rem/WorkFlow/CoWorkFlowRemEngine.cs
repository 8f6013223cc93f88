using System.Runtime.CompilerServices;

using RemObjects.SDK;
namespace MinoLix.Rem.WorkFlow {
 using RemObjects.SDK.Types;

/// <summary>
/// Stateless factory: both Create overloads only construct a WorkFlowRemEngine_Proxy and return it
/// through the IWorkFlowRemEngine interface, so callers never depend on the proxy type.
/// </summary>
public class CoWorkFlowRemEngine {

    /// <summary>
    ///  Factory method. Creates a new instance of the IWorkFlowRemEngine interface
    /// </summary>
    /// <param name="aMessage">The Message used to communicate with the Server</param>
    /// <param name="aClientChannel">Ref to the Channel object</param>
    /// <returns>A new instance of the IWorkFlowRemEngine interface</returns>
    [MethodImpl(MethodImplOptions.NoInlining)] public static IWorkFlowRemEngine Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
        // Each call builds a separate proxy over the given message and channel; no instance is
        // cached or shared between calls.
        return new WorkFlowRemEngine_Proxy(aMessage, aClientChannel);
    }
    /// <summary>
    /// Factory method. Creates a new instance of the IWorkFlowRemEngine interface
    /// </summary>
    /// <param name="aRemoteService">A RemoteService object</param>
    /// <returns>A new instance of the IWorkFlowRemEngine interface</returns>
    [MethodImpl(MethodImplOptions.NoInlining)] public static IWorkFlowRemEngine Create(RemObjects.SDK.IRemoteService aRemoteService) {
        // This overload takes message and channel from the supplied remote service instead of from
        // separate arguments.
        return new WorkFlowRemEngine_Proxy(aRemoteService);
    }
  /// <summary>
  /// Constructor. Creates a new instance of the CoWorkFlowRemEngine class
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)] public CoWorkFlowRemEngine() {
    }

}
}
