/*
 * Answers two client calls, chosen by the operateType element of the posted XML. Import fetches
 * history data from the import service for a source function into a destination function, either
 * master data or detail data. For detail imports it keeps only the source detail rows whose key
 * value matches a row the client already cites, using the sub-function's key field name from the
 * cached module list. GetGUID returns the add condition built by ImportHistoryPublic for the
 * request's GUID. Any other operateType writes nothing.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Xml;
using System.IO;
using NLog;
using ContractMgrService.ROService.ImportDataServer;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.Handler;

public class ImportHistoryDataHandler : HandlerBaseClass
{
    /// operateType     操作类型：Import根据引用表单数据，GetGUID获取条件
    /// ImportMode      引用类型：main倒入主表数据，detail倒入子表数据
    /// sourceMainFunCode    倒入源表功能代码
    /// sourceSubFunCode     倒入源表功能代码（子功能代码）
    /// KeyFieldValue        操作数据的关键字值
    /// DestGNID     目标表功能代码
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        StreamReader readString = new StreamReader(Request.InputStream);
        string strData = readString.ReadToEnd();
        XmlDocument Document = MinoLix.Util.Xml.XmlOperator.Load(strData);
        // Import and GetGUID are the only handled values; anything else leaves the response empty.
        string operateType = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document,"operateType");

        switch (operateType)
        {
            case "Import":
                AccessROServer server = new AccessROServer();
                string SourceFunCode = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "sourceMainFunCode");
                string ObjectData = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "KeyFieldValue");
                string ImportMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "ImportMode");
                string DestGNID = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "DestGNID");
                string MasterData = "", DetailData = "", strError = "";
                string RootXml = "<root>";
                bool success = true;
                bool oneWorkFlow = true;

                // The service is told whether a single workflow is in use; only the 多分支工作流
                // workflow type turns that flag off.
                if (EMCommonConst.WorkFlowType == "多分支工作流")
                {
                    oneWorkFlow = false;
                }

                switch (ImportMode)
                {
                    case "main":
                        // The code strings go through Convert.ToInt32 outside any try, so a
                        // non-numeric value throws instead of producing an ERROR reply.
                        if (server.GetImportHistoryDataService().GetImportData(Convert.ToInt32(SourceFunCode), ObjectData, Convert.ToInt32(DestGNID), GetDataType.GetMainTableData, oneWorkFlow, out MasterData, out DetailData, out strError ))
                        {
                            // A successful main import returns the service's MasterData as the
                            // whole reply, without the root wrapper.
                            RootXml = MasterData;
                        }
                        else
                        {
                            success = false;
                        }
                        break;
                    case "detail":
                        if (server.GetImportHistoryDataService().GetImportData(Convert.ToInt32(SourceFunCode), ObjectData, Convert.ToInt32(DestGNID), GetDataType.GetSubTableData, oneWorkFlow, out MasterData, out DetailData, out strError))
                        {
                            string SourceSubFunCode = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "sourceSubFunCode");
                            EMDataCache.EMClientDataCache emcahce = new EMDataCache.EMClientDataCache();
                            emcahce.DataCacheContainer = Application;
                            // The sub-function's key field decides which detail rows match;
                            // FindFirst is read directly, so the sub-function must be in the
                            // cached module list.
                            string keyName = emcahce.SysModuleList.FindFirst("FunctionID", Convert.ToInt32(SourceSubFunCode)).KeyFieldName;
                            string strDetialData = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "destSubCiteData");
                            DataSet destSubCiteData = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strDetialData);
                            // When the client cites no detail rows, the reply for a successful
                            // detail import is an empty string.
                            if (!DataSetUtil.IsEmptyRows(destSubCiteData))
                            {
                                // Only the first child node of the returned detail XML is turned
                                // into a DataSet.
                                DataSet sourceDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(MinoLix.Util.Xml.XmlOperator.Load(DetailData).ChildNodes[0].OuterXml);
                                if (!DataSetUtil.IsEmptyRows(sourceDS))
                                {
                                    DataSet newDs = sourceDS.Clone();
                                    // A source row is added once for each cited row with the same
                                    // key value, so duplicate cited keys repeat that source row;
                                    // with no match the result has columns but no rows.
                                    foreach (DataRow sourceRow in destSubCiteData.Tables[0].Rows)
                                    {
                                        foreach (DataRow row in sourceDS.Tables[0].Rows)
                                        {
                                            //两边都包含keyname字段且其值相同时保留该数据项
                                            if (destSubCiteData.Tables[0].Columns.Contains(keyName) && sourceDS.Tables[0].Columns.Contains(keyName) && sourceRow[keyName].ToString() == row[keyName].ToString())
                                            {
                                                DataSetUtil.AddRow(newDs, row);
                                            }
                                        }
                                    }

                                    // If the returned detail data has no rows, DetailData is left
                                    // as the service sent it.
                                    DetailData = newDs.GetXml();
                                }
                            }
                            else
                            {
                                DetailData = "";
                            }

                            RootXml = DetailData;
                        }
                        else
                        {
                            success = false;
                        }
                        break;
                    default:
                        break;
                }
                if (success)
                {
                    // RootXml keeps its initial value only for an unknown ImportMode, which then
                    // replies <root><Master></Master><Deltail></Deltail><ErrMsg></ErrMsg></root>.
                    if (RootXml == "<root>")
                    {
                        RootXml += @"<Master>" + MasterData + "</Master>" + "<Deltail>" + DetailData + "</Deltail>" + "<ErrMsg>" + strError + "</ErrMsg>";
                        RootXml += @"</root>";
                    }
                }
                else
                {
                    // A failed service call replies with ERROR: followed by the service's error
                    // text.
                    RootXml = "ERROR:" + strError;
                }
                 Response.Write(RootXml);
                break;
            case "GetGUID":
                Response.Write(GetGUID(Request, Document));
                break;
        }
    }

    /*servert端返回的xml文件,为了以后扩展添加为下面格式
     * <root>
     * <Master></Master>
     * <Deltail></Deltail>
     * <ErrMsg></ErrMsg>
     * </root>*
     * 
     */
    private string GetGUID(HttpRequest Request, XmlDocument Document)
    {
        // The GUID must be present in the request because it is read before the try; bad or
        // missing function IDs make int.Parse throw inside it, giving ERROR followed directly by
        // the message, with no colon.
        string MainFunID = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "mainFunId");
        string SourceFunID = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "sourceFunId");
        string GUID = Request["GUID"].ToString();
        try
        {
            return ImportHistoryPublic.GetAddCondition(GUID, int.Parse(MainFunID), int.Parse(SourceFunID), false);
        }
        catch (System.Exception ex)
        {
            return "ERROR"+ex.Message;
        }
    }
}
