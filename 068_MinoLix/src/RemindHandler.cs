/*
 * Handles an HTTP request whose whole body is an XML document. It builds a client cache backed by
 * application state, which all requests share, and gives it to EMRemindOperate. It then writes the
 * string from ExecRemindAjax directly to the response.
 */
using System.Web;
using MinoLix.Handler;
using MinoLix.EMRemind;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.EMData;

/// <summary>
///默认提醒功能处理程序
/// </summary>
public class RemindHandler : HandlerBaseClass
{
    public RemindHandler()
    {
        
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState application = context.Application;

        System.IO.StreamReader stream = new System.IO.StreamReader(request.InputStream);
        string sXmlSchema = stream.ReadToEnd();
        XmlDocument dc = XmlOperator.Load(sXmlSchema);
        //提醒
        EMDataCache.EMClientDataCache cache = new EMDataCache.EMClientDataCache();
        cache.DataCacheContainer = application;
        MinoLix.EMRemind.EMRemindOperate RemindOperator = new MinoLix.EMRemind.EMRemindOperate();
        RemindOperator.ClientCache = cache;
        context.Response.Write(RemindOperator.ExecRemindAjax(dc));
    }
}
