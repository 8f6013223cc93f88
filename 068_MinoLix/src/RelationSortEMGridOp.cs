/*
 * Builds read-only MilaVan.EMGrid controls over a relation DataSet: one compact variant that takes
 * a sort index, and one wider list. Each variant sets its size, the key column 编号 and a set of
 * hidden columns, then calls Create and returns the grid.
 */
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web;


using MilaVan;

/// <summary>
/// RelationSortEMGridOp 的摘要说明
/// </summary>
public class RelationSortEMGridOp
{
    public RelationSortEMGridOp()
    {
    }

    /// <summary>
    /// RelationGrid
    /// </summary>
    /// <param name="relationshipDs"></param>
    /// <returns></returns>
    public MilaVan.EMGrid GetRelationGrid(System.Data.DataSet relationshipDs, int SortIdx)
    {
        // SortIdx is stored in PageCount. This grid is 350 wide with a content height of 215; the
        // six listed columns are hidden, and two others get fixed widths of 120 and 50.
        MilaVan.EMGrid frm = new MilaVan.EMGrid();
        frm.PageCount = SortIdx;
        frm.ID = "RelationShipSortGrid";
        frm.SourceData = relationshipDs;
        frm.Width = 350;
        frm.ContentHeight = 215;
        frm.IsEditGrid = false;
        frm.ClientInstanceName = "RelationShipSortGrid";
        frm.KeyFieldName = "编号";
        // The same ControlStyle instance is passed for every hidden column.
        MilaVan.ControlStyle cs = new MilaVan.ControlStyle();
        cs.Visible = false;
        frm.AddControlStyleSet("编号", cs);
        frm.AddControlStyleSet("主功能编号", cs);
        frm.AddControlStyleSet("关联功能编号", cs);
        frm.AddControlStyleSet("主页面模式", cs);
        frm.AddControlStyleSet("关联操作", cs);
        frm.AddControlStyleSet("关联模式", cs);

        MilaVan.ControlStyle cs1 = new MilaVan.ControlStyle();
        cs1.Width = 120;
        frm.AddControlStyleSet("主功能关联字段名称", cs1);

        MilaVan.ControlStyle cs2 = new MilaVan.ControlStyle();
        cs2.Width = 50;
        frm.AddControlStyleSet("序号", cs2);

        // Create runs only after the data source, sizes and all column styles have been set.
        frm.Create();
        return frm;
    }
    /// <summary>
    /// RelationGrid
    /// </summary>
    /// <param name="relationshipDs"></param>
    /// <returns></returns>
    public MilaVan.EMGrid GetRelationGrid(System.Data.DataSet relationshipDs)
    {
        // This wider 559×265 variant also hides 序号, which the sort variant shows at width 50.
        MilaVan.EMGrid frm = new MilaVan.EMGrid();
        frm.ID = "RelationShipGrid";
        frm.SourceData = relationshipDs;
        frm.Width = 559;
        frm.ContentHeight = 265;
        frm.IsEditGrid = false;
        frm.ClientInstanceName = "RelationShipGrid";
        frm.KeyFieldName = "编号";
        MilaVan.ControlStyle cs = new MilaVan.ControlStyle();
        cs.Visible = false;
        frm.AddControlStyleSet("主功能编号", cs);
        frm.AddControlStyleSet("关联功能编号", cs);
        frm.AddControlStyleSet("主页面模式", cs);
        frm.AddControlStyleSet("序号", cs);
        frm.AddControlStyleSet("编号", cs);
        frm.Create();
        return frm;
    }
}
