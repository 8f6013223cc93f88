/*
 * Reads an XML request body and builds a Log object from its searchType, searchWay and Language
 * elements. For operatorWay "operation" it writes the Log's operationlog result back to the
 * response.
 */
using System.Web;
using System.Xml;
using MinoLix;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.Handler;

/// <summary>
/// 日志管理请求处理类
/// </summary>
public class LogManagerHandler : HandlerBaseClass
{
    private string reVal;
    private string Lang;//前台控制活动页时候防止客户端和服务端语言不一致问题，比如在中文的情况下访问了英文下的页面
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        System.IO.StreamReader sr = new System.IO.StreamReader(Request.InputStream);
        string str = sr.ReadToEnd();
        // The reader is closed once the whole body has been read into str.
        sr.Close();
        XmlDocument oDoc = XmlOperator.Load(str);
        string gridID = XmlOperator.GetInnerText(oDoc, "gridID");
        Lang = XmlOperator.GetInnerText(oDoc, "Language");
        string searchType = XmlOperator.GetInnerText(oDoc, "searchType");
        string searchWay = XmlOperator.GetInnerText(oDoc, "searchWay");
        BusinessPrimitive.Log log = new BusinessPrimitive.Log(searchType, searchWay, Lang);
        string operatorWay = XmlOperator.GetInnerText(oDoc, "operatorWay");
        switch (operatorWay)
        {
            case "operation":
                reVal = log.operationlog(oDoc, context);
                break;
            // "refreshGrid" and any unmatched operatorWay leave reVal unchanged, so the response
            // gets its earlier value, which is null on a fresh instance and writes nothing.
            case "refreshGrid":
                break;
        }
        Response.Write(reVal);
    }
}
