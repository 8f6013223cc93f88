/*
 * Builds a read-only EMGrid for tab-page configuration rows. The grid is keyed on the first column
 * of the first table, and its EMGNID and ID columns are hidden.
 */
using System.Web.UI.WebControls;
using System.Data;
using System.Web;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using NLog;
using DevExpress.Data;


/// <summary>
///TabPageGrid 标签页列表信息
/// </summary>
public class TabPageGrid
{
    public TabPageGrid()
    {

    }

    public MilaVan.EMGrid GetTabPageConfigEMGrid(DataSet ds, int EMGridH, int EMGridW)
    {
       MilaVan.EMGrid MyGrid = new MilaVan.EMGrid();

       MyGrid.ID = "grd";//grd是grid的ClientInstanceName（JS中指向Grid的那个客户端变量）
       MyGrid.SourceData = ds;
       MyGrid.Width = EMGridW;
       // Example: an EMGridH of 400 gives a content height of 362.
       MyGrid.ContentHeight = EMGridH - 38;
       MyGrid.IsEditGrid = false;
       MyGrid.ClientInstanceName = "grd";
       // The DataSet must have at least one table with at least one column, or this line throws.
       MyGrid.KeyFieldName = ds.Tables[0].Columns[0].ColumnName;

       MilaVan.ControlStyle gCTBtn = new MilaVan.ControlStyle();
       gCTBtn.Visible = false;

       MyGrid.AddControlStyleSet("EMGNID", gCTBtn);
       MyGrid.AddControlStyleSet("ID", gCTBtn);
       MyGrid.Create();
       return MyGrid;
    }
}
