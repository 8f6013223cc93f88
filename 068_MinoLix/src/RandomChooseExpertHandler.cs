/*
 * HTTP handler that reads the whole request body as XML and dispatches on its ExecMode text to
 * RandomChooseExpert's CreateExpertList or UpdateExpert. It writes the returned XML back as the
 * response.
 */
using System.Web;
using MinoLix.Handler;
using System.IO;
using System.Xml;
using MinoLix.Util.Xml;


/// <summary>
/// 专家组抽取处理器。
/// </summary>
public class RandomChooseExpertHandler : HandlerBaseClass
{
    /// <summary>
    /// 处理来自前台的请求。
    /// </summary>
    /// <param name="context">请求上下文</param>
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState app = context.Application;

        // The body is read to the end and the reader closed before parsing, so the XML must arrive
        // complete in one request.
        StreamReader sr = new StreamReader(request.InputStream);
        string xmlMessage = sr.ReadToEnd();
        sr.Close();
        XmlDocument doc = XmlOperator.Load(xmlMessage);
        string resultXml = "";
        RandomChooseExpert randomChoose = new RandomChooseExpert();

        // Any other ExecMode, or none, leaves resultXml empty, so an empty response is written.
        switch (XmlOperator.GetInnerText(doc, "ExecMode"))
        {
            case "CreateExpertList":
                resultXml = randomChoose.CreateExpertList(doc);
                break;
            case "UpdateExpert":
                resultXml = randomChoose.UpdateExpert(doc);
                break;
        }

        response.Write(resultXml);
    }
}
