namespace DalleNix
{
    using RemObjects.SDK.Server;

    /// <summary>
    /// Base of the server's application services, served like the others through their invoker and activator.
    /// </summary>
    public class EMServerAppBase : Service
    {
    }
}
