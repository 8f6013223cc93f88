/*
 * Serves an HTTP request by passing the context to the base class's SetValue, then building a
 * CiteCommonLanguageHandlerBiz from that context and calling its Load.
 */
using System.Web;
using System.Web.SessionState;
using System.Data.SqlClient;
using MinoLix.Handler;

public class CommonLanguageHandler : MinoLix.Handler.HandlerBaseClass
{
    public override void ProcessRequest(HttpContext context)
    {
        this.SetValue(context);
        CiteCommonLanguageHandlerBiz citeBiz = new CiteCommonLanguageHandlerBiz(context);

        citeBiz.Load();
    }
}
