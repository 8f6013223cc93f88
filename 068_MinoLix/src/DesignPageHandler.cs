/*
 * Parses the posted request body as XML, gives a DesignPage a client data cache backed by the
 * application state, and writes the string returned by ExecDesign for that XML as the response.
 */
using System.Web;
using System.Xml;
using System.IO;
using MinoLix.DesignPage;
using MinoLix.Handler;

public class DesignPageHandler : MinoLix.Handler.HandlerBaseClass
{
    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        StreamReader readString = new StreamReader(Request.InputStream);
        string strData = readString.ReadToEnd();
        XmlDocument reqXML = MinoLix.Util.Xml.XmlOperator.Load(strData);
        EMDataCache.EMClientDataCache catchManger = new EMDataCache.EMClientDataCache();
        // The cache is pointed at the application-wide state object, not at anything scoped to
        // this request.
        catchManger.DataCacheContainer = Application;

        MinoLix.DesignPage.DesignPage designPage = new MinoLix.DesignPage.DesignPage();
        designPage.ClientCache = catchManger;

        Response.Write(designPage.ExecDesign(reqXML));

    }
}
