/*
 * Shows clause records in a DevExpress grid, filtered by a mode held in the hidden SearchMode
 * field. The dropdown and grid captions are filled only on the first request. BindGrid then runs
 * on every request, including postbacks, so a changed filter takes effect right away. It picks one
 * of three business-layer queries, binds the result and adjusts the columns.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;
using System.Xml.Xsl;
using System.Data;
using DevExpress.Data;

public class WebPage_FormatBookmark_EMChangeClause : System.Web.UI.Page
{
    protected HtmlInputHidden SearchMode;
    protected HtmlInputText txt_SearchVal;
    protected HtmlSelect sel_Type;
    protected ASPxGridView clauseGrid;
    protected HtmlForm form1;

    GetClauseDataBLL bll = new GetClauseDataBLL();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindSelect();

            //设置分组显示区域文本
            string groutPanelDisplayText = "拖放列标题到这个区域以进行分组显示与统计";
            clauseGrid.SettingsText.GroupPanel = groutPanelDisplayText;
            //设置空数据时的显示
            clauseGrid.SettingsText.EmptyDataRow = "没有您要显示的数据";
        }

        // Runs outside the IsPostBack check, so each postback queries again using the current
        // search inputs.
        BindGrid();
    }



    /// <summary>
    /// "like" searches with the text box value and "clausetype" with the selected dropdown value.
    /// Any other mode value, including an empty one, loads every clause.
    /// </summary>
    private void BindGrid()
    {
        string searchMode = this.SearchMode.Value;
        string val;
        DataSet ds;
        switch (searchMode)
        {
            case "like":
                val = this.txt_SearchVal.Value;
                ds = bll.GetSelectClauseDataByLikeSearch(val);
                break;
            case "clausetype":
                val = this.sel_Type.Value;
                ds = bll.GetSelectClauseDataByClauseType(val);
                break;
            default:
                ds = bll.GetSelectClauseData();
                break;
        }

        this.clauseGrid.DataSource = ds;
        this.clauseGrid.KeyFieldName = "条款编号";
        this.clauseGrid.DataBind();
        // Columns are looked up by name after DataBind. The key column must be among the DataSet's
        // columns, or the lookup fails.
        this.clauseGrid.Columns["条款编号"].Visible = false;

        // Every data column gets 180 px first. The clause column is widened afterwards, so
        // reversing these steps would undo the 380 px width.
        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            this.clauseGrid.Columns[dc.ColumnName].Width = Unit.Pixel(180);
        }

        this.clauseGrid.Columns["条款"].Width = Unit.Pixel(380);

    }

    /// <summary>
    /// Adds one option per clause-type row, using the same text for display and value. Page_Load
    /// calls it only on the first request.
    /// </summary>
    private void BindSelect()
    {
        foreach (DataRow dr in bll.GetClauseTypeData().Tables[0].Rows)
        {
            this.sel_Type.Items.Add(new ListItem(dr["条款类别"].ToString(), dr["条款类别"].ToString()));
        }
    }
}
