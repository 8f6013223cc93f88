/*
 * Builds a read-only EMGrid named citedDataGrid, keyed on the "员工编号" column, from a DataSet, and
 * returns either its content table HTML or its outer FatherDiv. Two private factories set the grid
 * up: one with a fixed 192 by 317 size and a ClientScriptManager, the other with a size given by
 * the caller. Each public method calls Create() before reading the result.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using MinoLix.Util.Xml;

public class EmpCitedDataGridOp
{
    public EmpCitedDataGridOp()
    {

    }

    public string GetCitedGridContentHtml(ClientScriptManager csm, DataSet ds)
    {
        MilaVan.EMGrid empCitedDataGridInstance = GetEMGridIns(csm, ds);
        empCitedDataGridInstance.Create();
        return empCitedDataGridInstance.GetContentTableHtml();
    }

    public string GetCitedGridContentHtml(DataSet ds, int Width, int Height)
    {
        MilaVan.EMGrid empCitedDataGridInstance = GetEMGridIns(ds,Width,Height);
        empCitedDataGridInstance.Create();
        return empCitedDataGridInstance.GetContentTableHtml();
    }

    private MilaVan.EMGrid GetEMGridIns(DataSet ds, int Width, int Height)
    {
        MilaVan.EMGrid empCitedDataGrid = new MilaVan.EMGrid()
        {
            ID = "citedDataGrid",
            SourceData = ds,
            Width = Width,
            ContentHeight = Height,
            IsEditGrid = false,
            KeyFieldName = "员工编号",
            ClientInstanceName = "citedDataGrid",
            IsAppendDbClick = true
        };

        return empCitedDataGrid;
    }
    /// <summary>
    /// Uses a fixed 192 by 317 size; only the first GetCitedGridContentHtml overload calls this
    /// factory.
    /// </summary>
    private MilaVan.EMGrid GetEMGridIns(ClientScriptManager csm, DataSet ds)
    {
        MilaVan.EMGrid empCitedDataGrid = new MilaVan.EMGrid()
        {
            ClientScript = csm,
            ID = "citedDataGrid",
            SourceData = ds,
            Width = 192,
            ContentHeight = 317,
            IsEditGrid = false,
            KeyFieldName = "员工编号",
            ClientInstanceName = "citedDataGrid",
            IsAppendDbClick = true
            
        };

        return empCitedDataGrid;
    }

    public HtmlGenericControl GetCitedGrid(DataSet ds, int Width, int Height)
    {
        MilaVan.EMGrid empCitedDataGridInstance = GetEMGridIns(ds, Width, Height);
        empCitedDataGridInstance.Create();
        return empCitedDataGridInstance.FatherDiv;
    }

    /// <summary>
    /// The grid gets the ClientScriptManager after construction, and both Create() and
    /// RegScrollJs() run before the grid script is registered.
    /// </summary>
    public HtmlGenericControl GetCitedGrid(ClientScriptManager csm, DataSet ds, int Width, int Height)
    {
        MilaVan.EMGrid empCitedDataGridInstance = GetEMGridIns(ds, Width, Height);
        empCitedDataGridInstance.ClientScript = csm;
        empCitedDataGridInstance.Create();
        empCitedDataGridInstance.RegScrollJs();

        // A new GUID key makes each registration distinct, so calling this twice on one page
        // registers the script block twice instead of once.
        csm.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), empCitedDataGridInstance.GetEMGridJs(), true);
        return empCitedDataGridInstance.FatherDiv;
    }
}
