/*
 * Handles history-version requests posted as an XML body, where ExecMode picks the operation. One
 * mode copies a temporary Word document into a record's image field. The other loads a version's
 * changes through the remote history service, turns the returned XML into a DataSet and writes it
 * to the response as grid table HTML. Unknown modes write nothing.
 */
using System.Data;
using System.IO;
using System.Web;
using System.Xml;
using MinoLix.Handler;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MilaVan;

public class HistoryVerHander : HandlerBaseClass
{
    public HistoryVerHander()
    {
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        // The whole request body is read as one XML string before any field is looked up.
        StreamReader reader = new StreamReader(request.InputStream);
        string requestXml = reader.ReadToEnd();
        XmlDocument doc = XmlOperator.Load(requestXml);
        string execMode = XmlOperator.GetInnerText(doc, "ExecMode");

        switch (execMode)
        {
            case "SaveCleannessWrodVer":
                {
                    string userId = XmlOperator.GetInnerText(doc, "UserID");
                    string tempId = XmlOperator.GetInnerText(doc, "TempID");
                    // int.Parse throws if funID is missing or not numeric, so a malformed request
                    // fails here before any database work.
                    int funId = int.Parse(XmlOperator.GetInnerText(doc, "funID"));
                    string sourceId = XmlOperator.GetInnerText(doc, "sourceID");
                    string imgFieldName = XmlOperator.GetInnerText(doc, "ImgFieldName");
                    OfficeWordBll wordBll = new OfficeWordBll();
                    DataSet dsTemp = wordBll.GetTempWord(tempId);
                    // With no temporary row, the handler returns without writing anything to the
                    // response.
                    if (DataSetUtil.IsEmptyRows(dsTemp))
                    {
                        return;
                    }
                    // The first temp row's ImageField bytes are written to the target record under
                    // the requested field name.
                    wordBll.UpdateWord(funId, sourceId, userId, (byte[])dsTemp.Tables[0].Rows[0]["ImageField"], imgFieldName);
                    break;
                }
            case "GetEMGridData":
                {
                    int gridWidth = int.Parse(XmlOperator.GetInnerText(doc, "GridWidth"));
                    int gridHeight = int.Parse(XmlOperator.GetInnerText(doc, "GridHeight"));
                    int funCode = int.Parse(XmlOperator.GetInnerText(doc, "FunCode"));
                    string diffId = XmlOperator.GetInnerText(doc, "DiffId");
                    AccessROServer roServer = new AccessROServer();
                    DataSet ds = new DataSet();
                    string dataXml;
                    string errMsg;
                    // On success the grid HTML is the whole response; on failure an empty string
                    // is written and errMsg is not reported.
                    if (roServer.GetHistoryVerMangerService().LoadModifyData(diffId, funCode, out dataXml, out errMsg))
                    {
                        ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(dataXml);
                        UseEMGrid(context, ds, gridWidth, gridHeight);
                        return;
                    }
                    response.Write("");
                    break;
                }
        }
    }

    private void UseEMGrid(HttpContext context, DataSet ds, int gridWidth, int gridh)
    {
        EMGrid grid = new EMGrid();
        grid.ID = "em_content";
        grid.ClientInstanceName = "em_content";
        grid.SourceData = ds;
        grid.Width = gridWidth;
        grid.ContentHeight = gridh;
        grid.IsEditGrid = false;

        // Fixed widths: 80 for the field name column and 110 each for the old and new value
        // columns.
        ControlStyle fieldNameStyle = new ControlStyle();
        fieldNameStyle.Width = 80;
        grid.AddControlStyleSet("FieldName", fieldNameStyle);

        ControlStyle oldValueStyle = new ControlStyle();
        oldValueStyle.Width = 110;
        grid.AddControlStyleSet("FieldOldValue", oldValueStyle);

        ControlStyle newValueStyle = new ControlStyle();
        newValueStyle.Width = 110;
        grid.AddControlStyleSet("FieldNewValue", newValueStyle);

        grid.PageCount = 1;
        grid.Create();
        context.Response.Write(grid.GetContentTableHtml());
    }
}
