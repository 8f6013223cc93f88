/*
 * Serves a request whose body is a template name. It loads that template as XML and sets up a
 * DVindicationHandlerImpl with a client cache kept in application state, plus the application and
 * request objects. It then writes the string returned by DataVindication to the response.
 */
using System.Web;
using System.Web.SessionState;
using System.IO;
using System.Xml;
using MinoLix.Util.Xml;
using EXEInterface;

public class DVindicationHandler : MinoLix.Handler.HandlerBaseClass
{
    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }


    public override void ProcessRequest(HttpContext context)
    {


        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState application = context.Application;
        StreamReader sr = new StreamReader(request.InputStream);
        string templateName = sr.ReadToEnd();
      
        // An empty body ends the request with nothing written.
        if (string.IsNullOrEmpty(templateName)) return;


        XmlDocument xmlDoc = XmlOperator.Load(templateName);
        EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
        clientCache.DataCacheContainer = application; 
        DVindicationHandlerImpl service = new DVindicationHandlerImpl(); 
        service.ClientCache = clientCache; 
        service.Application = application;
        service.EMRequest = request; 
        context.Response.Write(service.DataVindication(xmlDoc));



    }
}
