/*
 * Reads an XML request body and builds an assistance object from its SourceID, GUID and Language
 * elements. It then dispatches on the operatorWay element: "operation" runs the assistance logic,
 * "refreshGrid" returns the content table HTML of a grid, and "GetCiteEmpConditionGUID" returns a
 * condition GUID. Whatever the chosen branch stores in reVal is written to the response.
 */
using System;
using System.Web;
using System.Xml;
using MinoLix;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MilaVan;
using EMDataCache;

public class AssistanceHandler : MinoLix.Handler.HandlerBaseClass
{
    /// <summary>
    /// Holds the text written back. When operatorWay matches no case this field is not assigned, so
    /// the response gets its earlier value, which is null on a fresh instance and writes nothing.
    /// </summary>
    private string reVal;
    private string Lang; //前台控制活动页时候防止客户端和服务端语言不一致问题，比如在中文的情况下访问了英文下的页面
    private MinoLix.Assistance.Assistance assis;
    public AssistanceHandler()
    {
        Lang = "";
    }
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        System.IO.StreamReader sr = new System.IO.StreamReader(Request.InputStream);
        XmlDocument oDoc = XmlOperator.Load(sr.ReadToEnd());
        string SourceID = XmlOperator.GetInnerText(oDoc, "SourceID");
        string GUID = XmlOperator.GetInnerText(oDoc, "GUID");
        Lang = XmlOperator.GetInnerText(oDoc, "Language");
        assis = new MinoLix.Assistance.Assistance(GUID, SourceID, Lang);
        string operatorWay = XmlOperator.GetInnerText(oDoc, "operatorWay");
        switch (operatorWay)
        {
            case "operation":
                reVal = operationassistance(oDoc, context, GUID, SourceID);
                break;
            case "refreshGrid":
                // The grid comes from the assis object built above and is requested with the fixed
                // size arguments 800 and 500.
                EMGrid grid = assis.GetContractEMGrid(800, 500);
                reVal = grid.GetContentTableHtml();
                break;
            case "GetCiteEmpConditionGUID":
                reVal = assis.GetCiteEmpConditionGUID(oDoc, context);
                break;
        }
        Response.Write(reVal);
    }

    /// <summary>
    /// 辅助窗口的业务逻辑
    /// </summary>
    public string operationassistance(XmlDocument oDoc, HttpContext context, string GUID, string sourceID)
    {
        HttpApplicationState Application = context.Application;
        EMClientDataCache clientCache = new EMClientDataCache();
        clientCache.DataCacheContainer = Application;
        // Rebuilds assis from the same GUID and source ID and from the Lang field, so it uses
        // whatever language ProcessRequest last stored, or the empty string set by the
        // constructor.
        assis = new MinoLix.Assistance.Assistance(GUID, sourceID, Lang);
        return assis.ExecAssistance(oDoc);
    }
}
