/*
 * Builds a read-only, double-click-enabled EMGrid bound to the given data set, keyed on the first
 * column of its first table, with the GNID column hidden.
 */
using DevExpress.Web;
using System.Data;
using System.Web.UI;
using System.Web;
using MilaVan;
using System.Data.SqlClient;
using DevExpress.XtraCharts;

public class AddGroupEMGrid
{
	public AddGroupEMGrid()
	{
	}

    /// <summary>
    /// 创建一个新的用于序列组合框的Grid
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="GridWidth"></param>
    /// <param name="GridHeight"></param>
    /// <returns></returns>
    public EMGrid CreatAddGroupBoxGrid(DataSet ds,int GridWidth,int GridHeight)
    {
        EMGrid aspGrid = new EMGrid();
        aspGrid.ID = "AddGruopGrid";
        aspGrid.SourceData = ds;
        aspGrid.Width = GridWidth;
        // The content area is 20 less than the requested height, so a height of 300 gives a
        // content height of 280.
        aspGrid.ContentHeight = GridHeight-20;
        aspGrid.IsEditGrid = false;
        aspGrid.ClientInstanceName = "AddGruopGrid";
        aspGrid.IsAppendDbClick = true;
        // The data set needs at least one table with at least one column, or this indexing throws.
        aspGrid.KeyFieldName = ds.Tables[0].Columns[0].ToString();
        MilaVan.ControlStyle cs;
        //功能编号列设置为隐藏，此类别下的Grid不显示功能编号
        cs = new MilaVan.ControlStyle();
        cs.Visible = false;
        aspGrid.AddControlStyleSet("GNID", cs);
        aspGrid.Create();
        return aspGrid;
    }
}
