/*
 * Handles feedback requests whose body is an XML document: it reads sourceID, GUID, Language and
 * operatorWay from it, builds an EMFeedBack for that bill, and writes back the string produced by
 * the branch that operatorWay selects. The save branch goes through savefeedback, which relies on
 * lang having been set by ProcessRequest first.
 */
using System.Web;
using MinoLix.Handler;
using System.IO;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.FeedBack;
using EMDataCache;

public class FeedBackHandler : HandlerBaseClass
{
    private string reVal;
    private string lang;
    public FeedBackHandler() :
        base()
    {
        lang = "";
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;

        StreamReader sr = new StreamReader(Request.InputStream);
        string strXml = sr.ReadToEnd();
        XmlDocument oXmlDoc = XmlOperator.Load(strXml);

        //获取业务对象源ID，即FeedBackSetID 或 NoteTypeID

        string sourceID = XmlOperator.GetInnerText(oXmlDoc, "sourceID");

        //获取当前单据的GUID
        string billGUID = XmlOperator.GetInnerText(oXmlDoc, "GUID");

        lang = XmlOperator.GetInnerText(oXmlDoc, "Language");

        EMFeedBack obj = new EMFeedBack(billGUID, sourceID, lang);

        string operatorWay = XmlOperator.GetInnerText(oXmlDoc, "operatorWay");

        // Matching is exact and case-sensitive; an unknown operatorWay falls to default, and
        // whatever reVal already holds is written.
        switch (operatorWay)
        {
            case "save"://保存
                reVal = savefeedback(oXmlDoc, context, billGUID, sourceID);
                break;
            case "select":
                reVal = obj.SelectFBInfo(oXmlDoc);
                break;
            case "refreshGrid": //刷新Grid
                MilaVan.EMGrid grid = obj.GetContractEMGrid(800, 500);
                reVal = grid.GetContentTableHtml();
                break;
            case "GetCiteEmpConditionGUID":
                reVal = obj.GetCiteEmpConditionGUID(oXmlDoc, context);
                break;
            default:
                break;
        }
        Response.Write(reVal);
       
    }

    public string savefeedback(XmlDocument oDoc, HttpContext context, string GUID, string sourceID)
    {
        HttpApplicationState Application = context.Application;
        EMClientDataCache ClientDataCache = new EMClientDataCache();
        ClientDataCache.DataCacheContainer = Application;
        // Builds a fresh EMFeedBack with the lang field set in ProcessRequest; the result is
        // stored in reVal and also returned.
        reVal = new EMFeedBack(GUID, sourceID, lang).ExecFeedBack(oDoc);
        return reVal;
    }
}
