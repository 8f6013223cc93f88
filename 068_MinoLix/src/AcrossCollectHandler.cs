/*
 * Reads the whole posted body as XML, takes the operation name, function code and key field from
 * it, and hands them with the session user to a helper that runs the operation. The helper's
 * string result becomes the response body.
 */
using System.Web;
using System.Xml;
using MinoLix.Handler;
using MinoLix.Util.Xml;
using System.IO;
using MilaVan;

public class AcrossCollectHandler : HandlerBaseClass
{
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest req = context.Request;
        HttpResponse rsp = context.Response;
        HttpApplicationState App = context.Application;
        System.IO.StreamReader sr = new StreamReader(req.InputStream);
        string dataXml = sr.ReadToEnd();
        XmlDocument doc = XmlOperator.Load(dataXml);
        string operatorWay = XmlOperator.GetInnerText(doc, "operatorWay");
        // A FunCode that is not an integer makes int.Parse throw, so no operation runs.
        int FunCode = int.Parse(XmlOperator.GetInnerText(doc, "FunCode"));
        string UserId = SessionUserId(doc); //当前登录用户，取自页面GUID对应的会话
        string KeyFieldName = XmlOperator.GetInnerText(doc, "KeyFieldName");
        string result = "";
        AcrossCollectHelper acCol = new AcrossCollectHelper(FunCode, UserId, KeyFieldName);
        switch (operatorWay)
        {
            case "deleteAcrossProject":
                result = acCol.DeleteAcrossProject(doc);
                break;
            case "editAcrossProject":
                // Edit and save share one helper method; only the mode string differs.
                result = acCol.OperateAcrossProject(doc, "Edit");
                break;
            case "saveAcrossProject":
                result = acCol.OperateAcrossProject(doc, "Add");
                break;
            case "ReFreshScheme":
                EMGrid grid = acCol.GetEmGrid(335, 215);
                result = grid.GetContentTableHtml();
                break;
        }
        // An unrecognised operatorWay leaves result empty, so an empty body is written.
        rsp.Write(result);
    }
}
