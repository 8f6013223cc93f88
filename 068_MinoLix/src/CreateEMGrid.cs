/*
 * Builds read-only EMGrid controls for the workflow pages. CreateEmGrid makes a base grid with
 * sorting, column resizing and editing turned off and zebra rows turned on. PostEMGrid or
 * On_LineEmployeeEMGrid then takes that grid, binds a DataSet, sets ids, size and key field, and
 * calls Create. Only the first table of the DataSet drives the column setup.
 */
using System.Data;
using MilaVan;

/// <summary>
/// 工作流中 已发起工作流中的EMGrid
/// </summary>
public class CreateEMGrid
{
    public EMGrid CreateEmGrid()
    {
        EMGrid eGrid = new EMGrid();

        eGrid.IsSupportSort = false;
        eGrid.ColumnResizeable = false;
        eGrid.IsEditGrid = false;
        eGrid.ZebraCrossing = true;
        return eGrid;
    }

    public EMGrid PostEMGrid(EMGrid eGrid, DataSet ds, int width, int height)
    {  //岗位
        eGrid.SourceData = ds;
        eGrid.ID = "PostEMGrid";
        eGrid.ClientInstanceName = "PostEMGrid";
        eGrid.Width = width;
        eGrid.ContentHeight = height;
        eGrid.KeyFieldName = "ID";
        eGrid.ControlHeadStyleSet["ID"].CellAlign = "center";
        foreach (DataColumn dcTemp in ds.Tables[0].Columns)
        {
            if (dcTemp.ColumnName == "ID")
            {
                eGrid.ControlHeadStyleSet[dcTemp.ColumnName].Visible = false;
            }
            // Each column gets one sixth of the grid width less 4 pixels; for example, width 600
            // gives 96. Hidden columns are sized too.
            eGrid.ControlHeadStyleSet[dcTemp.ColumnName].Width = width / 6 - 4;

        }
        eGrid.Create();
        return eGrid;
    }
    public EMGrid On_LineEmployeeEMGrid(EMGrid eGrid, DataSet ds, int width, int height)
    {//在线人员列表
        eGrid.SourceData = ds;
        eGrid.ID = "OnLineEmpEMGrid";
        eGrid.ClientInstanceName = "OnLineEmpEMGrid";
        eGrid.Width = width;
        eGrid.IsEditGrid = false;
        eGrid.ContentHeight = height;
        eGrid.KeyFieldName = "USERID";
        foreach (DataColumn dcTemp in ds.Tables[0].Columns)
        {
            if (dcTemp.ColumnName == "ID")
            {
                eGrid.ControlHeadStyleSet[dcTemp.ColumnName].Visible = false;
            }
            if (dcTemp.ColumnName == "ClientGuid")
            {
                eGrid.ControlHeadStyleSet[dcTemp.ColumnName].Visible = false;
            }
            // Uses the same sizing as the post grid. Both ID and ClientGuid are hidden, while the
            // key field is USERID.
            eGrid.ControlHeadStyleSet[dcTemp.ColumnName].Width = width / 6 - 4;
        }
        eGrid.Create();
        return eGrid;
    }
}
