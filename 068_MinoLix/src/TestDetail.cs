/*
 * Builds a read-only MilaVan.EMGrid named testDetail over the given DataSet, with the caller's
 * width and content height, and calls Create before returning it.
 */
using System.Web;

using System.Data;
using System.IO;


/// <summary>
///TestDetail 的摘要说明
/// </summary>
public class TestDetail
{
    public TestDetail()
    {
    }

    public MilaVan.EMGrid GetTestDetailGrid(DataSet ds, int width, int hight)
    {
        MilaVan.EMGrid grid = new MilaVan.EMGrid();

        grid.ID = "testDetail";
        grid.SourceData = ds;
        grid.Width = width;
        grid.ContentHeight = hight;
        grid.IsEditGrid = false;
        grid.ClientInstanceName = "testDetail";
        grid.Create();
        return grid;
    }

}
