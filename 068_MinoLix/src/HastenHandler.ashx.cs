/*
 * Handles hasten (urging) requests posted as an XML body. It reads SourceID, GUID, Language and
 * operatorWay from the body, then builds a TalbeVik for the GUID and source. Depending on
 * operatorWay it runs the hasten operation, renders an 800x500 grid as HTML, or returns a
 * cite-employee condition GUID. Whatever string results is written to the response.
 */
using System.Web;
using System.IO;


using System.Xml;
using MinoLix.Util.Xml;

using MilaVan;
using MinoLix.Hasten;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using DevExpress.Web;
using MinoLix.Handler;
/// <summary>
/// 催办功能
/// </summary>
public class HastenHandler : MinoLix.Handler.HandlerBaseClass
{
    /// <summary>
    /// Holds the response body; for an operatorWay value matching no case, it keeps its previous
    /// value, which is null on a fresh instance.
    /// </summary>
    private string reVal;
    /// <summary>
    /// Set from the request in ProcessRequest and read by operationhasten, so ProcessRequest has to
    /// run first for the language to be applied.
    /// </summary>
    string Lang;

    public HastenHandler()
    {
        Lang = "";
    }

    /// <summary>
    /// 处理催办请求
    /// </summary>
    /// <param name="context"></param>
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest oRequest = context.Request;
        HttpResponse oResponse = context.Response;
        HttpApplicationState ohapsAPP = context.Application;
        StreamReader inputSR = new StreamReader(oRequest.InputStream);
        string inputXml = inputSR.ReadToEnd();

        XmlDocument oDoc = XmlOperator.Load(inputXml);
        string sourceID = XmlOperator.GetInnerText(oDoc, "SourceID");// funcMenu.aspx.cs传递过来的值
        string GUID = XmlOperator.GetInnerText(oDoc, "GUID");//基表GUID
        Lang = XmlOperator.GetInnerText(oDoc, "Language");
        TalbeVik oHasten = new TalbeVik(GUID, sourceID, Lang);
        string operatorWay = XmlOperator.GetInnerText(oDoc, "operatorWay");

        switch (operatorWay)
        {
            // The operation branch builds its own TalbeVik in operationhasten instead of using
            // oHasten.
            case "operation": reVal = operationhasten(oDoc, context, GUID, sourceID); break;
            case "refreshGrid":
                EMGrid gridContract = oHasten.GetContractEMGrid(800, 500);
                reVal = gridContract.GetContentTableHtml();
                break;
            case "GetCiteEmpConditionGUID": reVal = oHasten.GetCiteEmpConditionGUID(oDoc,context); break;
        }
        oResponse.Write(reVal);

    }
    public string operationhasten(XmlDocument oDoc, HttpContext context, string GUID, string sourceID)
    {
        HttpApplicationState ohapsAPP = context.Application;
        EMDataCache.EMClientDataCache dataCache = new EMDataCache.EMClientDataCache();
        dataCache.DataCacheContainer = ohapsAPP;
        TalbeVik oHasten = new TalbeVik(GUID, sourceID, Lang);
        // The string returned by ExecHasten is used directly as the response body.
        string dbType = oHasten.ExecHasten(oDoc);
        return dbType;

    }
}
