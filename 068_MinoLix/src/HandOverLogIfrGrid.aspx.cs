/*
 * Iframe grid listing handover entries for one batch item. Page_Load reads Id from the request and
 * binds only on the first load. BindGrid asks the batch-operation service for the handover XML and
 * converts it to a DataSet. If the service call fails, the grid binds to null and shows no rows.
 * The paging handler sets the new page index and rebinds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class WebPage_BatchRemove_HandOverIfrGrid : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an Id in the request, nothing is bound and the grid stays empty.
        if (Request["Id"] != null)
        {
            // Parsed on every request, including postbacks, because the Id field does not persist
            // between requests and the paging handler needs it.
            Id = Int32.Parse(Request["Id"]);
            if (!IsPostBack)
                BindGrid();
        }
    }
    #region 绑定表格
    private void BindGrid()
    {
        AccessROServer AccessROSer = new AccessROServer();
        System.Data.DataSet ds = null;
        string result;
        string msg;
        var batchSer = AccessROSer.GetBatchOperateSer();
        // ds is set only when the service reports success; result holds the XML that is converted.
        if (batchSer.GetHandOverXml(Id, out result, out msg))
        {
            ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(result);
        }

        GridView1.DataSource = ds;
        GridView1.DataBind();
    }
    #endregion
    #region 事件处理
    private int Id;
    /// <summary>
    /// Rebinding after setting PageIndex makes the GridView show the chosen page of the same data.
    /// </summary>
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        this.BindGrid();
    }
    #endregion
}
