/*
 * Builds a read-only grid over the first table of a data set, keyed on its first column. It hides
 * a column named ID and gives each column after the first an equal share of the width.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxTreeList;
using MinoLix.Util;
using MinoLix.Util.Xml;
using MilaVan;

public  class ExchangeRateGrid
{
    
        public  EMGrid GetHidIDExchangeRateEMGrid(DataSet ds, int EMGHeight, int EMGWidth)
        {
            EMGrid oEMGrid = new EMGrid();
            oEMGrid.ID = "grd";
            oEMGrid.SourceData = ds;
            oEMGrid.Width = EMGWidth;
            oEMGrid.ContentHeight = EMGHeight;
            oEMGrid.IsEditGrid = false;

            oEMGrid.ClientInstanceName = "grd";
            // Throws if the data set has no table or the table has no columns.
            oEMGrid.KeyFieldName = ds.Tables[0].Columns[0].ColumnName;

            ControlStyle oCommControlStyle00 = new ControlStyle();
            oCommControlStyle00.Width = 0;
            oCommControlStyle00.Visible = false;
            oEMGrid.AddControlStyleSet("ID", oCommControlStyle00);

            ControlStyle oCommControlStyle01 = new ControlStyle();
            int ColumnCount = ds.Tables[0].Columns.Count;
            // Integer division over all columns, the hidden one included: a width of 600 with 4
            // columns gives 150 for each of columns 1 to 3.
            int ColumnWidth = EMGWidth / ColumnCount;
            oCommControlStyle01.Width = ColumnWidth;
            
            // One shared style object is registered for each column from index 1 on, so column 0
            // gets no width from this loop.
            for (int i = 1; i < ColumnCount; i++)
            {
                oEMGrid.AddControlStyleSet(ds.Tables[0].Columns[i].ColumnName, oCommControlStyle01);
            }
            oEMGrid.Create();
            return oEMGrid;
        }
}
