/*
 * Handles XML posts from the client-side grid in the mode named by the ExecMode element.
 * CreateGUID stores the search settings in a session object and writes back the search GUID it
 * issues. SearchDataPage uses such a GUID to fetch one page of rows, renders the grid body as HTML
 * and appends a hidden input holding the page count. A client therefore calls CreateGUID before
 * paging, and any other mode writes nothing.
 */
using System.Data;
using System.IO;
using System.Web;
using System.Xml;
using MilaVan;
using MinoLix.Handler;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

public class WebControlEMGridPager : HandlerBaseClass
{
    public WebControlEMGridPager()
    {
    }

    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }

    public override void ProcessRequest(HttpContext context)
    {
        // The whole request body is read as one XML document.
        StreamReader sr = new StreamReader(context.Request.InputStream);
        string xmlstr = sr.ReadToEnd();
        XmlDocument xmldoc = XmlOperator.Load(xmlstr);
        string mode = XmlOperator.GetInnerText(xmldoc, "ExecMode");
        switch (mode)
        {
            case "CreateGUID":
                    {
                        //创建GUID
                        string findCondition = XmlOperator.GetInnerXml(xmldoc, "findCondition");
                        // The condition is Base64-decoded only when an IsEncode element is present
                        // and its text is exactly "1"; otherwise it is used as sent.
                        if (XmlOperator.GetNodeList(xmldoc, "IsEncode").Count > 0 && XmlOperator.GetInnerText(xmldoc, "IsEncode") == "1")
                        {
                            findCondition = Encryptor.Base64deCode(findCondition);
                        }
                        string dataTabName, outSearchFieldList, orderByFieldList;
                        string oldGuid, keyFieldName, createType;
                        int loadRecordNumber;
                        dataTabName = XmlOperator.GetInnerText(xmldoc, "DataTabName");
                        outSearchFieldList = XmlOperator.GetInnerText(xmldoc, "OutSearchFieldList");
                        orderByFieldList = XmlOperator.GetInnerXml(xmldoc, "orderByFieldList");
                        oldGuid = XmlOperator.GetInnerText(xmldoc, "oldGuid");
                        keyFieldName = XmlOperator.GetInnerText(xmldoc, "KeyFieldName");
                        createType = XmlOperator.GetInnerText(xmldoc, "CreateType");
                        // A missing or empty LoadRecordNumber means 30 rows. Any other text must
                        // parse as an integer, or the request throws.
                        loadRecordNumber = string.IsNullOrEmpty(XmlOperator.GetInnerText(xmldoc, "LoadRecordNumber")) ? 30 : int.Parse(XmlOperator.GetInnerText(xmldoc, "LoadRecordNumber"));
                        // When CreateType is empty, this mode ends without writing anything to the
                        // response.
                        if (createType == "") { break; }
                        EMSessionNotFunId session = new EMSessionNotFunId();
                        session.FindCondition = findCondition;
                        session.DataViewName = dataTabName;
                        session.LoadRecordNumber = loadRecordNumber;
                        session.OldGUID = oldGuid;
                        session.KeyFieldName = keyFieldName;
                        session.OrderByFieldList = orderByFieldList;
                        session.OutSearchFieldList = outSearchFieldList;
                        context.Response.Write(session.GetSearchGUID());
                        break;
                    }
            case "SearchDataPage":
                    {
                        // The size and page values must be integer text and ColumnResizeable must
                        // be boolean text, or int.Parse or bool.Parse throws.
                        int gridWidth = int.Parse(XmlOperator.GetInnerText(xmldoc, "GridWidth"));
                        int gridHeight = int.Parse(XmlOperator.GetInnerText(xmldoc, "GridHeight"));
                        //翻页
                        int currentPage = int.Parse(XmlOperator.GetInnerText(xmldoc, "CurrentPage"));
                        string emGridId = XmlOperator.GetInnerText(xmldoc, "EMGridId");
                        string searchGUID = XmlOperator.GetInnerText(xmldoc, "SearchGUID");
                        string keyFieldName = XmlOperator.GetInnerText(xmldoc, "KeyFieldName");
                        string fieldVisable = XmlOperator.GetInnerText(xmldoc, "FieldVisable");
                        string emGridConfigName = XmlOperator.GetInnerText(xmldoc, "EMGridConfigName");
                        string columnResizeable = XmlOperator.GetInnerText(xmldoc, "ColumnResizeable");
                        string gridColumnWidth = XmlOperator.GetInnerXml(xmldoc, "GridColumnWidth");
                        string userID = XmlOperator.GetInnerText(xmldoc, "UserID");
                        DataSet dataSource = new DataSet();
                        int pageCount = 1;
                        WebControlEMGridOp op = new WebControlEMGridOp();
                        string error;
                        // The out parameter sets pageCount, which then goes to both the grid and
                        // the hidden field.
                        dataSource = op.GetEMGridData(searchGUID, currentPage, out pageCount, out error);
                        EMGrid grid = op.CreateEMGrid(emGridId, dataSource, bool.Parse(columnResizeable), gridWidth, gridHeight, keyFieldName, pageCount, fieldVisable, emGridConfigName, userID, gridColumnWidth);
                        // The hidden input's id is the HTML-attribute-encoded grid id followed by
                        // "PageCount", so grid "g1" gives the id "g1PageCount".
                        string outStr = grid.GetContentTableHtml() + "<input type='hidden' id='" + HttpUtility.HtmlAttributeEncode(emGridId) + "PageCount' value='" + pageCount + "'>";
                        context.Response.Write(outStr);
                        break;
                    }
        }

    }
}
