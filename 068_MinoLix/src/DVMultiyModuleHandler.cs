/*
 * HTTP handler that reads an XML request body and dispatches on its ExecMode element. Only
 * "GetKendoData" does any work: it loads grid data for the given SearchGuid and writes the first
 * table as indented JSON, formatting dates as yyyy-MM-dd. Any other mode, or a result with no
 * rows, writes an empty string.
 */
using System;
using System.IO;
using System.Web;
using MinoLix.Handler;
using System.Xml;
using MinoLix.Util.Xml;
using System.Data;
using MinoLix.Util;
using MinoLix.Util.DS;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

public class DVMultiyModuleHandler : HandlerBaseClass
{
    public DVMultiyModuleHandler()
        : base()
    { }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest _request = context.Request;
        HttpResponse _response = context.Response;
        // The whole request body is read as a single string, then the reader is closed before the
        // XML is parsed.
        StreamReader sr = new StreamReader(_request.InputStream);
        HttpApplicationState app = context.Application;
        string strXml = sr.ReadToEnd();
        sr.Close();
        //解析参数
        XmlDocument reqDoc = XmlOperator.Load(strXml);
        string execMode = XmlOperator.GetInnerText(reqDoc, "ExecMode");
        String guid = XmlOperator.GetInnerText(reqDoc, "SearchGuid");
        string result = "";
        switch (execMode)
        {
            case "GetKendoData":
                DataSet DvDataSource = new MinoLix.Web.DAL.EMDataCommon.WebDALCommonServiceDAO().GetGridData(guid);
                // When the DataSet has no rows, result stays "" and the client receives an empty
                // body instead of a JSON array.
                if (!DataSetUtil.IsEmptyRows(DvDataSource))
                {
                    IsoDateTimeConverter timeConvert = new IsoDateTimeConverter();
                    // Dates are serialized with only the date part, so any time-of-day portion is
                    // dropped from the JSON.
                    timeConvert.DateTimeFormat = "yyyy-MM-dd";
                    result = JsonConvert.SerializeObject(DvDataSource.Tables[0], Newtonsoft.Json.Formatting.Indented, timeConvert);
                }
                break;
            default: break;
        }

        context.Response.Write(result);
    }
}
