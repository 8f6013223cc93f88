/*
 * Reads an XML request body, chooses a base-data operation from its operatorType element and
 * writes that operation's string result to the response. The tableName and keyField elements set
 * up one BusinessPrimitive.BaseData object, which handles the create, delete, save, reverse and
 * caption cases using the whole XmlDocument. GetSearchList works differently: it reads its own
 * extra elements, asks BasicDataBiz for grid settings and renders them as HTML through an EMGrid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using MinoLix.Util.Cache;
using System.Xml;
using System.Data.SqlClient;
using MinoLix.Util.Xml;
using MinoLix.Handler;

/// <summary>
/// BaseDataHandler 的摘要说明
/// </summary>
public class BaseDataHandler : HandlerBaseClass
{
    /// <summary>
    /// Holds the text written at the end of ProcessRequest, and only the switch cases assign it.
    /// </summary>
    string resultValue;
    String lang = "";
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState Application = context.Application;

        // The body is read in full and closed before parsing, so the whole XML request is held as
        // one string.
        StreamReader reader = new StreamReader(request.InputStream);
        String Xml = reader.ReadToEnd();
        reader.Close();

        XmlDocument xmlDoc = MinoLix.Util.Xml.XmlOperator.Load(Xml);
        String TableName = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "tableName");
        String KeyField = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "keyField");
        String OperatorType = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "operatorType");
        // This object is built before the switch, so it is created even for GetSearchList, which
        // does not use it; lang is passed as it stands from its initializer.
        BusinessPrimitive.BaseData b = new BusinessPrimitive.BaseData(TableName, KeyField, lang);

        switch (OperatorType)
        {
            case "createContent":
                {
                    resultValue = b.CreateContent(xmlDoc);
                } break;
            case "delete":
                {
                    resultValue = b.DeleteBaseData(xmlDoc);
                } break;
            case "save":
                {
                    resultValue = b.SaveBaseData(xmlDoc);
                } break;
            case "ReverseRuditing":
                {
                    resultValue = b.ReverseRuditing(xmlDoc);
                } break;
            case "SaveBDCaption":
                {
                    resultValue = b.SaveBaseDataCaption(xmlDoc);
                } break;
            case "GetSearchList":
                {
                    String GUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "GUID");
                    String KeyWords = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "KeyWordsVal");
                    // int.Parse throws FormatException when Width or Height is missing its number
                    // or holds a non-integer, so the request fails before any grid is built.
                    int Width = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "Width"));
                    int Height = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "Height"));
                    BasicDataBiz BizOpertor = new BasicDataBiz();
                    string TableDefault = "";
                    string TableColumnSet = "";
                    //获取构建网格的网格模式名，表格有默认的设置
                    if (BizOpertor.GetSpecialTableInfo(GUID, TableName, KeyField, KeyWords, out TableDefault, out TableColumnSet))
                    {
                        // This runs only when GetSpecialTableInfo returns true: the TableDefault
                        // XML becomes a DataSet that feeds the grid. TableColumnSet is not used
                        // further here.
                        DataSet SearchDStable = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(TableDefault);
                        CiteBaseDataEMGridOp citeBaseDataEMGridOp = new CiteBaseDataEMGridOp();
                        MilaVan.EMGrid citeBaseDataEMGrid = citeBaseDataEMGridOp.GetEMGridIns(null, SearchDStable, KeyField, Height, Width);
                        resultValue = citeBaseDataEMGrid.GetContentTableHtml();
                    }
                } break;
        }

        // An operatorType that matches no case, or a search lookup that returns false, leaves
        // resultValue unassigned by this request.
        response.Write(resultValue);
    }

}
