/*
 * Handles an HTTP request whose body is an XML document. It parses the body, runs
 * RelationShipConfig.RelitionShipConfigS on it with the application state, and writes the returned
 * string as the response. The parsed document and the result are kept in fields, and doc exposes
 * the document.
 */
using RalroRiaV11CustomFunc;
using System.IO;
using System.Web;
using MinoLix.Handler;

/// <summary>
/// 关系配置请求处理，引用前台的EMJsonDataSet数据缓存
/// </summary>
public class RelationshipConfigHandler : HandlerBaseClass
{
    System.Xml.XmlDocument oDoc;
    string _res;

    public System.Xml.XmlDocument doc
    {
        get { return oDoc; }
        set { oDoc = value; }
    }

    protected void SetValue(HttpContext context)
    { 
        base.SetValue(context);
    }
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest req = context.Request;
        HttpResponse resp = context.Response;

        HttpApplicationState app = context.Application;
   
        System.Web.Caching.Cache cache = context.Cache;

        StreamReader sr;
        sr = new StreamReader(req.InputStream);
        string str = (sr.ReadToEnd());
        sr.Close();
        oDoc = MinoLix.Util.Xml.XmlOperator.Load(str);
        RelationShipConfig eh = new RelationShipConfig();
        // Points the client data cache at context.Application, the state shared by all requests to
        // the application.
        eh.clientDataCache = new EMDataCache.EMClientDataCache
        {
            IsRefDataCache = true,
            DataCacheContainer = context.Application,
        };
       
        _res = eh.RelitionShipConfigS(oDoc,app);
        resp.Write(_res);
    }
}
