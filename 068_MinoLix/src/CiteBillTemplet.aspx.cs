/*
 * Lists the bill templates that the current user may use for one function number in a DevExpress
 * grid, from which one can be picked. Page_Load parses sGNID, puts it in a hidden field, looks up
 * the related data table name for display and then binds the grid. The constructor sets
 * DataTableName to "所有模板" as a default, and each load replaces it with the lookup result.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;

public partial class WebPage_BillTempletManager_CiteBillTemplet : EMSessionPage
{
    BillTempletBll bl;
    public string TID;
    public int FunNum;
    public string DataTableName;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        bl = new BillTempletBll();
        // sGNID must be an integer string; int.Parse throws if it is missing or not numeric.
        FunNum = int.Parse(this.XmlParam.GetParamValue("sGNID"));
        txtFunID.Value = FunNum.ToString();
        DataTableName = bl.GetDataTableNameByGNID(FunNum);
       
        CreatDevGrid();
    }
    public WebPage_BillTempletManager_CiteBillTemplet()
    {
        TID = "";
        DataTableName = "所有模板";
    }
    private void CreatDevGrid()
    {
        System.Data.DataTable dt = new System.Data.DataTable();
        dt = bl.GetBillTempletInfoByFnum(EMSessionBaseInfo.CurrentUserID.ToString(), FunNum.ToString());

        // The key field must be set so that row focus and selection identify rows by 模版编号.
        this.BillTempletGridView.KeyFieldName = "模版编号";
        this.BillTempletGridView.SettingsBehavior.AllowFocusedRow = true;
        this.BillTempletGridView.DataSource = dt;
        this.BillTempletGridView.DataBind();

        // The columns are looked up by name after DataBind, so the returned table must contain
        // 模版编号 and 上级模板编号, which stay bound but hidden.
        this.BillTempletGridView.Columns["模版编号"].SetColVisible(false);
        this.BillTempletGridView.Columns["上级模板编号"].SetColVisible(false);

        // The scroll area follows the page height less 110 pixels.
        this.BillTempletGridView.Settings.VerticalScrollableHeight = PageHeight - 110;
        this.BillTempletGridView.Settings.ShowVerticalScrollBar = true;
        this.BillTempletGridView.Settings.ShowHorizontalScrollBar = true;

        this.BillTempletGridView.FocusedRowIndex = -1;
        // A page size of int.MaxValue puts every row on one page, so the vertical scroll bar
        // handles long lists instead of paging.
        this.BillTempletGridView.SettingsPager.PageSize = int.MaxValue;
    }
    protected void BillTempletGridView_PageIndexChanged(object sender, EventArgs e)
    {

    }
}
