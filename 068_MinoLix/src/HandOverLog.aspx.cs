/*
 * Shows the handover history for the current module in a paged grid. Page_Load runs the base page
 * setup, then writes the module's function code and the page GUID into hidden fields before
 * BindMainGrid runs. BindMainGrid registers a search on the EMLogBizHandover view, limited to rows
 * whose GNID equals that function code and sorted newest first. It loads page 1 of the results and
 * passes the returned search GUID to the grid, so later pages reuse the same search.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Util.Str;
using MinoLix.OperateDataSet;
using MinoLix.Util.Xml;
using System.Data;

public partial class WebPage_BatchRemove_HandOverLog : EMSessionPage
{
    //移交历史记录
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        txtFunCode.Value = EMModuleInfo.FunCode.ToString();
        txtGUID.Value = GUID;
        BindMainGrid(330, 270);
    }
    private void BindMainGrid(int Width, int Height)
    {
        DataSet ds = new DataSet();
     
        int gridId = EMModuleInfo.FunCode;
        // Sorts on HandoverTime in descending order, so the most recent handover is listed first.
        string orderBy = "<root><XFieldName>HandoverTime</XFieldName><XOrder>desc</XOrder></root>";
        // The search object holds the whole query: a filter on GNID equal to the function code,
        // the view name, the page size, the sort order and the list of output columns.
        EMSessionNotFunId emSessionNotFunId = new EMSessionNotFunId();
        //构建查询对象
        emSessionNotFunId.FindCondition ="<SearchXml><XFieldName>GNID</XFieldName><XOperator>Equal</XOperator><XDataType>int</XDataType><XConditionValue>"+gridId+"</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>";
        emSessionNotFunId.DataViewName = "EMLogBizHandover";
        emSessionNotFunId.LoadRecordNumber = 10;
        emSessionNotFunId.OldGUID = GUID;
        // Must match the alias that ID receives in OutSearchFieldList, and the grid's KeyFieldName
        // below.
        emSessionNotFunId.KeyFieldName = "编号";
        emSessionNotFunId.OrderByFieldList = orderBy;

        // Aliases each source column to a Chinese header, so the grid's column names come from
        // this list.
        emSessionNotFunId.OutSearchFieldList = "ID as 编号,GNID as 功能编号,Embracer as 接手人,HandoverTime as 移交时间";
        // Registers the search and returns its GUID, which the hidden field exposes to client
        // script for later page requests.
        string djsGuid = emSessionNotFunId.GetSearchGUID();
        hidGridGuid.Value = djsGuid;
        int RecordSum;
        WebControlEMGridOp gridOp = new WebControlEMGridOp();
        string resultXml;
        // Fetches page 1 of the registered search; the RecordSum output is passed to the grid's
        // PageCount.
        ds = gridOp.GetEMGridData(djsGuid, 1, out RecordSum, out resultXml);
        FormalWebEMGrid1.PageCount = RecordSum;
        FormalWebEMGrid1.ClientInstanceName = "MainGrid";
        FormalWebEMGrid1.GridWidth = Width;
        FormalWebEMGrid1.GridHeight = Height;
        FormalWebEMGrid1.GUID = djsGuid;
        FormalWebEMGrid1.ClientScript = base.ClientScript;
        FormalWebEMGrid1.KeyFieldName = "编号";
        FormalWebEMGrid1.EMGridDataSet = ds;
        // Matches LoadRecordNumber above, so the grid page size equals the number of rows loaded
        // per request.
        FormalWebEMGrid1.PageSize = 10;
    }

}
