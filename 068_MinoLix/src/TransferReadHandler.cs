/*
 * HTTP handler that reads an XML request body, takes SourceID and GUID from it, and dispatches on
 * operatorWay. "operation" forwards the XML to TransferRead.ExecTransferRead, "refreshGrid"
 * returns the HTML of an 800 by 500 history grid, and "GetCiteEmpConditionGUID" returns a search
 * GUID. The chosen result is written back as the response text.
 */
using System.Web;
using System.IO;
using DevExpress.Web;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.Util.XmlCondition;
using MinoLix.Util.Str;
using System.Web.SessionState;
using EMDataCache;
using MinoLix.Handler;
using MinoLix.TransferRead;

public class TransferReadHandler : HandlerBaseClass
{
    /// <summary>
    /// An unmatched operatorWay leaves this field unchanged, so the response is an earlier value or
    /// nothing at all.
    /// </summary>
    string reVal;

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;

        StreamReader reader = new StreamReader(Request.InputStream);
        string strXml = reader.ReadToEnd();
        XmlDocument Document = XmlOperator.Load(strXml);
        string sourceID = XmlOperator.GetInnerText(Document, "SourceID");
        string GUID = XmlOperator.GetInnerText(Document, "GUID");

        MinoLix.TransferRead.TransferRead transferRead = new MinoLix.TransferRead.TransferRead(GUID, sourceID);

        string operatorWay = XmlOperator.GetInnerText(Document, "operatorWay");
        string TransferLanguage = XmlOperator.GetInnerText(Document, "TransferLanguage");

        switch (operatorWay)
        {
            case "operation":
                reVal =
                    operationtransferread(Document, context, GUID,
                        sourceID);
                break;

            case "refreshGrid":
                MilaVan.EMGrid contractEMGrid = transferRead.GetContractEMGrid(800, 500, TransferLanguage);
                reVal = contractEMGrid.GetContentTableHtml();
                break;

            // 请选择人员
            case "GetCiteEmpConditionGUID":
                 reVal = transferRead.GetCiteEmpConditionGUID(Document, context);
                 break;
        }

        Response.Write(reVal);
    }

    public string operationtransferread(XmlDocument oDoc, HttpContext context, string GUID, string sourceID)
    {
        HttpApplicationState Application = context.Application;
        EMClientDataCache clientCache = new EMClientDataCache();
        clientCache.DataCacheContainer = Application;
        // A second TransferRead is built with the same IDs; ExecTransferRead reads its own IDs
        // from the XML anyway.
        MinoLix.TransferRead.TransferRead transferRead =
            new MinoLix.TransferRead.TransferRead(GUID, sourceID);
        return transferRead.ExecTransferRead(oDoc);
    }
}
