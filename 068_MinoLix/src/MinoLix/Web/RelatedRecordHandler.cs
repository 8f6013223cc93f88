/*
 * Handles a request whose body is an XML document naming a source record, a language, a function
 * code and an operatorWay, and writes a text reply. For "operation", the whole document goes to a
 * related-record object backed by an application-wide cache. For "refreshGrid", the reply is the
 * grid's table HTML.
 */
namespace MinoLix.Web
{
    using MilaVan;
    using EMDataCache;
    using MinoLix.Handler;
    using MinoLix.RelatedRecord;
    using MinoLix.Util.Xml;
    using System;
    using System.IO;
    using System.Web;
    using System.Xml;

    public class RelatedRecordHandler : HandlerBaseClass
    {
        private string lang;
        private string reVal;

        public override void ProcessRequest(HttpContext context)
        {
            HttpRequest request = context.Request;
            HttpResponse response = context.Response;
            HttpApplicationState application = context.Application;
            // The whole body is read as one string and parsed before any element is looked up.
            StreamReader reader = new StreamReader(request.InputStream);
            string strText = reader.ReadToEnd();
            XmlDocument oDoc = XmlOperator.Load(strText);
            string innerText = XmlOperator.GetInnerText(oDoc, "SourceID");
            string guid = XmlOperator.GetInnerText(oDoc, "GUID");
            // Kept in a field because operationrelaterecord reads it, so it must be set before
            // that call.
            this.lang = XmlOperator.GetInnerText(oDoc, "Language");
            // Text that is not a valid integer makes Convert.ToInt32 throw, so nothing is written.
            int iFunCode = Convert.ToInt32(XmlOperator.GetInnerText(oDoc, "iFunCode"));
            EMRelateRecord record = new EMRelateRecord(iFunCode, innerText, this.lang);
            switch (XmlOperator.GetInnerText(oDoc, "operatorWay"))
            {
                case "operation":
                    this.reVal = this.operationrelaterecord(oDoc, context, iFunCode, innerText);
                    break;

                case "refreshGrid":
                {
                    EMGrid contractEMGrid = record.GetContractEMGrid(0x320, 500);
                    this.reVal = contractEMGrid.GetContentTableHtml();
                    break;
                }
            }
            response.Write(this.reVal);
        }

        public string operationrelaterecord(XmlDocument oDoc, HttpContext context, int funcode, string sourceID)
        {
            // The cache's container is the application state, which every request in the
            // application shares.
            HttpApplicationState dataCacheContainer = context.Application;
            EMClientDataCache cache = new EMClientDataCache {
                DataCacheContainer = dataCacheContainer
            };
            EMRelateRecord record = new EMRelateRecord(funcode, sourceID, this.lang);
            record.ClientDataCache = cache;
            return record.ExecRelateRecord(oDoc);
        }
    }
}
