using System.Web;
using MinoLix.Util.Xml;
using MinoLix.Handler;

/// <summary>
/// IRequiresSessionState gives the dispatched handlers access to session state.
/// </summary>
public class FacadeHandler : IHttpHandler, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Defaults to false, so ASP.NET will not pool this instance unless the setter is used.
    /// </summary>
    private bool _IsReusable;

    /// <summary>
    /// You will need to configure this handler in the web.config file of your 
    /// web and register it with IIS before being able to use it. For more information
    /// see the following link: http://go.microsoft.com/?linkid=8101007
    /// </summary>
    #region IHttpHandler Members
    public bool IsReusable
    {
        get { return _IsReusable; }
        set { _IsReusable = value; }
    }
    #endregion
    public void ProcessRequest(HttpContext context)
    {
        // The factory chooses the concrete handler from the context, and a new factory is built on
        // every request.
        HandlerFactory handlerFac = new HandlerFactory(context);
        HandlerBaseClass handler = handlerFac.baseclass;
        handler.ProcessRequest(context); 
    }
}
