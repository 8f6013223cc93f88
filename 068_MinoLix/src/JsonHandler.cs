/*
 * Serves grid data as JSON for a session-stored query identified by GUID. ProcessRequest
 * dispatches on execMode; both modes call GetJsonByGUID and differ only in date format. When it
 * returns nothing, they write an empty result object instead. GetJsonByGUID first rewrites the
 * sort condition inside the session XML when a sort field is given. It then asks the data service
 * for the requested page and wraps the first table of the reply with total, page and records
 * counts.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using System.Linq;
using ContractMgrService.ROService.DataRevelationServer;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using MinoLix.Util.Xml;
using System.Text;
using MinoLix.Handler;
using MinoLix.DataBaseClient;
using System.Data;
using System.Text.RegularExpressions;
using MinoLix.GeneralService;
using MinoLix.Util.Str;

public class JsonHandler : HandlerBaseClass
{
    #region ProcessRequest
    public override void ProcessRequest(HttpContext context)
    {
        context.Response.ContentType = "application/json";
        string execMode = context.Request["execMode"];

        // An unknown or missing execMode writes no body, although the content type is already set
        // to JSON.
        switch (execMode)
        {
            case "GetJsonByGUID":
                {
                    string operateJson = GetJsonByGUID(context);
                    if (string.IsNullOrEmpty(operateJson))
                    {
                        operateJson = "{\"total\":0,\"page\":0,\"records\":0,\"rows\":[]}";
                    }
                    context.Response.Write(operateJson);
                    
                }
                break;
            case "GetLogJsonByGUID":
                {
                    // Same as the mode above, except that dates keep their time of day.
                    string operateJson = GetJsonByGUID(context,"yyyy-MM-dd HH:mm:ss");
                    if (string.IsNullOrEmpty(operateJson))
                    {
                        operateJson = "{\"total\":0,\"page\":0,\"records\":0,\"rows\":[]}";
                    }
                    context.Response.Write(operateJson);
                }
                break;
        }
    }
    #endregion 

    #region Process GetJsonByGUID 
    string GetJsonByGUID(HttpContext context,string dateType=null)
    {
        IGridAndRelationDataService idataService = new AccessROServer().GetIGridAndRelationDataService();

        string GUID = context.Request["GUID"];
        // int.Parse throws if page or rows is missing or not a number, and nothing here catches
        // it.
        int page = int.Parse(context.Request["page"]);
        int rows = int.Parse(context.Request["rows"]);
        string sidx = context.Request["sidx"];
        string sord = context.Request["sord"];

        // Any sidx other than the empty string, including a missing one, triggers the rewrite.
        if (sidx!="")
        {
            AccessROServer theAccess = new AccessROServer();
            string reVal = "";
            string entity = "";
            // Escape turns XML-special characters into entities, so the sort values cannot break
            // the structure of the session XML.
            string XmlConditionStr = "<XFieldName>" + System.Security.SecurityElement.Escape(sidx) + "</XFieldName><XOrder>" + System.Security.SecurityElement.Escape(sord) + "</XOrder>";
            if (theAccess.GetGeneralService().ReadEMSessionXML(GUID, out reVal, out entity))
            {
                string oldRegexStr = @"<XMLOrderConditionGroup>.*</XMLOrderConditionGroup>";
                string StrNew = "<XMLOrderConditionGroup><XMLOrderCondition>" + XmlConditionStr + "</XMLOrderCondition></XMLOrderConditionGroup>";
                if (Regex.IsMatch(entity, oldRegexStr))
                {
                    // The evaluator inserts StrNew literally, so a $ in it is not read as a group
                    // reference. Since . does not cross line breaks here, only a group written on
                    // one line is replaced; otherwise a new group is added before </root>.
                    entity = Regex.Replace(entity, oldRegexStr, m => StrNew);
                }
                else
                {
                    entity = entity.Replace("</root>", StrNew + "</root>");
                }
                // The write's outcome is not checked, and the page query below runs either way.
                theAccess.GetGeneralService().WriteEMSessionXML(GUID, entity, EMSessionManagerType.EditSessionXML, out reVal);
            }

        }
        int resultCount = 0;
        int resultCountPage = 0;
        string reValr;
        string firstEntity;
        string secondEntity;
        StringBuilder sb = new StringBuilder();
        if (idataService.GetDataWithDataCount(GUID, page, out resultCount, out resultCountPage, out reValr, out firstEntity, out secondEntity))
        {
            sb.Append("{\"total\":" + resultCount);
            int nowpage = page;
            // Caps page at resultCount: asking for page 5 with resultCount 3 reports page 3.
            if (page>resultCount)
            {
                nowpage=resultCount;
            }
            sb.Append(",\"page\":" + nowpage);
            sb.Append(",\"records\":" + resultCountPage);
            sb.Append(",\"rows\":");
            IsoDateTimeConverter timeConverter=new IsoDateTimeConverter();
            timeConverter.DateTimeFormat=string.IsNullOrEmpty(dateType)?"yyyy-MM-dd":dateType;
            DataTable theFirstTable = DSXmlConvertor.GetDSFromXml(firstEntity).Tables[0];
            sb.Append(JsonConvert.SerializeObject(theFirstTable, Newtonsoft.Json.Formatting.Indented, timeConverter));
            sb.Append("}");
          return sb.ToString();
        }
        // On failure sb is still empty, so the caller substitutes the empty result object.
        return sb.ToString();
    }
    #endregion
}
