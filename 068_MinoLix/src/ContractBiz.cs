/*
 * Builds a read-only EMGrid bound to the first table of a data set, sized from the caller's width
 * and height, with double-click handling on and the first column as its key.
 */
using System.Web;
using System.Data;
using MinoLix.Util.DS;
using MilaVan;

public class ContractBiz
{
    public ContractBiz()
    {
    }

    /// <summary>
    /// 组装功能模块点选配置中的解冻表格
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="EmWith"></param>
    /// <param name="EmGHeidth"></param>
    /// <returns></returns>
    public EMGrid GetConfigFunctionModuleEMGrid(DataSet ds, int EmWith, int EmGHeidth)
    {
        EMGrid grd = new EMGrid();
        grd.ID = "grd";
        grd.SourceData = ds;
        grd.Width = EmWith;
        // The header area takes 50, so a height of 400 gives content 350.
        grd.ContentHeight = EmGHeidth - 50;
        grd.IsEditGrid = false;
        grd.ClientInstanceName = "grd";
        // The data set needs at least one table with at least one column, or this indexing throws.
        grd.KeyFieldName = ds.Tables[0].Columns[0].ColumnName;
        grd.IsAppendDbClick = true;
        grd.Create();
        return grd;
    }
}
