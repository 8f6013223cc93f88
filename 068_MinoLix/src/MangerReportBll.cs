/*
 * Deletes report templates and lists them as JSON for a grid, through a report-template manager
 * reached via an AccessROServer created once per instance. Listing loads the templates, relabels
 * their column captions for the instance's language using the caption table for SysReportTemplate,
 * and wraps the first table under a rows key.
 */
using System;
using System.Web;
using System.Xml;
using MinoLix.DynamicEntity;
using System.Data;
using MinoLix.Util.Xml;

public class MangerReportBll
{

    public string lang
    {
        get{return _Language;}
        set { _Language = value; }
    }

    AccessROServer link;
    String ErrMsg;
    private string _Language;

    public MangerReportBll(string lang)
    {
        link = new AccessROServer();
        this.lang = lang;
    }

    public string DeleteReport(string ID)
    {
        // Returns "0" on success and an empty string otherwise; the error text lands in the ErrMsg
        // field and is not returned.
        if (link.GetReportTemplateManager().DelReportTempInfoByID(ID, out ErrMsg))
        {
            return "0";
        }
        else
        {
            return "";
        }
    }

    public string GetEMGrid()
    {
        try
        {
            string xmlsqresult = String.Empty;
            DataSet sqresult = new DataSet();

            string TempXml;
            string Errmsg;
            if (link.GetReportTemplateManager().GetReportTemplateInfo(out TempXml, out Errmsg))
            {
                // If loading fails, sqresult stays a DataSet with no tables, so Tables[0] below
                // throws and the catch returns "-1".
                sqresult = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(TempXml);
            }
            EMAssistanceServer Assitserver = new EMAssistanceServer();

            string xmlResult;
            string errMsg;
            Assitserver.GetGridFieldCaption("SysReportTemplate", lang, out xmlResult, out errMsg);
            DataSet dsResult = DSXmlConvertor.GetDSFromXml(xmlResult);
            TranslateDataSet.ModifyDataSetCaption_Language(sqresult, dsResult);

            xmlsqresult = "{{\"rows\":{0}}}".EMFormat(Newtonsoft.Json.JsonConvert.SerializeObject(sqresult.Tables[0], Newtonsoft.Json.Formatting.Indented));
            return xmlsqresult;
        }
        catch (Exception)
        {
            // Any exception becomes "-1", which callers use to tell failure from an empty list.
            return "-1";
        }

    }
}
