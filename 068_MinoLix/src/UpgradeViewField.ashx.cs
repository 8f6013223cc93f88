/*
 * HTTP handler that reads the whole request body as XML and takes the text of its operatorWay
 * element. It passes the document and application state to VindicateSysBaseViewFindConfig, either
 * to upgrade or to refresh a grid, and writes the returned string back as the response.
 */
using System.IO;
using System.Web;
using System.Xml;
using MinoLix.Handler;
using MinoLix.Util.Xml;

public class UpgradeViewFieldHandler : HandlerBaseClass
{
    private string result;
    private HttpApplicationState Application;

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        Application = context.Application;
        StreamReader reader = new StreamReader(request.InputStream);
        string content = reader.ReadToEnd();
        XmlDocument xmlDoc = XmlOperator.Load(content);
        string operatorWay = XmlOperator.GetInnerText(xmlDoc, "operatorWay");
        // Any other operatorWay matches no case, so result keeps any value from an earlier request
        // on this instance.
        switch (operatorWay)
        {
            case "UpGrade":
                result = new VindicateSysBaseViewFindConfig().Upgrade(xmlDoc, Application);
                break;
            case "EMGirdRefresh":
                result = new VindicateSysBaseViewFindConfig().RefreshEMGrid(xmlDoc, Application);
                break;
        }

        response.Write(result);
    }
}
