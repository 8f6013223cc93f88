/*
 * Reads the request body as workflow template XML and asks the workflow adapter for that
 * template's steps. It converts the returned XML to a DataSet and writes the HTML of a read-only
 * striped grid showing it. The step-number and approval-mode columns get fixed widths and centred
 * headers.
 */
using System.Data;
using System.IO;
using System.Web;
using MilaVan;
using MinoLix.Util.Xml;

/// <summary>
/// 刷新流程步骤明细
/// </summary>
public class WFGDRefreshDetailHandler : IHttpHandler
{
    public WFGDRefreshDetailHandler()
    { }

    public bool IsReusable
    {
        get { return false; }
    }

    public void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        WorkFlowClientAdapter adapter = new WorkFlowClientAdapter();
        string errMsg = string.Empty;
        string stepXml = string.Empty;
        StreamReader reader = new StreamReader(request.InputStream);
        string templateXml = reader.ReadToEnd();
        DataSet ds = new DataSet();
        // If the lookup fails, errMsg is discarded and ds stays an empty DataSet, so the grid is
        // still built and written from it.
        if (adapter.GetFlowStepByTemplate(templateXml, out stepXml, out errMsg))
        {
            ds = DSXmlConvertor.GetDSFromXml(stepXml);
        }
        EMGrid grid = new EMGrid();
        grid.ID = "WFDetailListGrid";
        grid.SourceData = ds;
        grid.Width = 820;
        grid.ContentHeight = 335;
        grid.IsEditGrid = false;
        SetColumnsStyle(grid, "流程步骤编号", 40, "center");
        SetColumnsStyle(grid, "审批方式", 70, "center");
        grid.ZebraCrossing = true;
        grid.ClientInstanceName = "WFDetailListGrid";
        grid.Create();
        response.Write(grid.GetContentTableHtml());
    }

    private void SetColumnsStyle(EMGrid eGrid, string colname, int colwidth, string colvalign)
    {
        ControlStyle style = new ControlStyle();
        style.Width = colwidth;
        eGrid.AddControlStyleSet(colname, style);
        // Width is always applied, but header alignment is set only when colvalign is non-empty.
        if (!string.IsNullOrEmpty(colvalign))
        {
            eGrid.ControlHeadStyleSet[colname].CellAlign = colvalign;
        }
    }
}
