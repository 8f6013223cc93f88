/*
 * Builds read-only, zebra-striped MilaVan EMGrid controls over a DataSet. Each of the three
 * overloads sets every option and then calls Create last, before returning the grid. The first two
 * use the ID "contractID", key on 合同模板编号 and hide the 备注 column. They differ only in size: the
 * first takes it from the caller, the second fixes it at 1200 by 30. The third uses the ID "Test"
 * and a key field from the caller, hides identifier columns by header name and sets two column
 * widths. It hides more columns when the item type is 布局表格.
 */
using System.Data;
using MilaVan;

/// <summary>
///ContractDraftTempletGridCreatOr 的摘要说明
/// </summary>
public class ContractDraftTempletGridCreatOr
{

    public EMGrid GetContractEMGrid(System.Data.DataSet ds, int width, int height)
    {
        MilaVan.EMGrid ckGrid = new MilaVan.EMGrid();
        ckGrid.ID = "contractID";
        ckGrid.SourceData = ds;
        ckGrid.Width = width;
        ckGrid.ContentHeight = height;
        ckGrid.IsEditGrid = false;
        ckGrid.ClientInstanceName = "contractID";
        ckGrid.KeyFieldName = "合同模板编号";
        ckGrid.RowHeight = 23;
        MilaVan.ControlStyle ctlstyle6 = new MilaVan.ControlStyle();
        ctlstyle6.Visible = false;

        // The column is hidden by attaching a ControlStyle whose Visible is false under the column
        // name 备注.
        ckGrid.AddControlStyleSet("备注", ctlstyle6);

        ckGrid.ZebraCrossing = true;
        ckGrid.Create();
        return ckGrid;
    }

    /// <summary>
    /// 卡片格式
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    public EMGrid GetContractEMGrid(System.Data.DataSet ds)
    {
        MilaVan.EMGrid ckGrid = new MilaVan.EMGrid();
        ckGrid.ID = "contractID";
        ckGrid.SourceData = ds;
        // The card layout overload uses a fixed 1200 width and a 30 content height in place of
        // caller values.
        ckGrid.Width =1200;
        ckGrid.ContentHeight = 30;
        ckGrid.IsEditGrid = false;
        ckGrid.ClientInstanceName = "contractID";
        ckGrid.KeyFieldName = "合同模板编号";
        ckGrid.RowHeight = 23;
        MilaVan.ControlStyle ctlstyle6 = new MilaVan.ControlStyle();
        ctlstyle6.Visible = false;

        ckGrid.AddControlStyleSet("备注", ctlstyle6);

        ckGrid.ZebraCrossing = true;

        ckGrid.Create();
        return ckGrid;
    }


    public EMGrid GetContractEMGrid(System.Data.DataSet ds, int width, int height, string KeyFiledName, string ItemType)
    {

        MilaVan.EMGrid ckGrid = new MilaVan.EMGrid();

        ckGrid.ID = "Test";
        ckGrid.SourceData = ds;
        ckGrid.Width = width;
        ckGrid.ContentHeight = height;
        ckGrid.IsEditGrid = false;
        ckGrid.ClientInstanceName = "Test";
        ckGrid.KeyFieldName = KeyFiledName;


        // Header styles are looked up by column name, so these names must match the DataSet
        // columns exactly.
        ckGrid.ControlHeadStyleSet["ID"].Visible = false;
        ckGrid.ControlHeadStyleSet["条款编号"].Visible = false;
        ckGrid.ControlHeadStyleSet["变量编号"].Visible = false;       
        ckGrid.ControlHeadStyleSet["合同模板编号"].Visible = false;

        ckGrid.ControlHeadStyleSet["条款段类型"].Width = 67;
        ckGrid.ControlHeadStyleSet["条款段内容"].Width = 280;
        
        // Only the exact string "布局表格" hides the five layout-table columns; any other ItemType
        // leaves them visible.
        if (ItemType == "布局表格")
        {
            ckGrid.ControlHeadStyleSet["TemplateID"].Visible = false;
            ckGrid.ControlHeadStyleSet["ItemId"].Visible = false;
            ckGrid.ControlHeadStyleSet["CellGUID"].Visible = false;
            ckGrid.ControlHeadStyleSet["ItemSectID"].Visible = false;
            ckGrid.ControlHeadStyleSet["是否新建段落"].Visible = false;

        }



        ckGrid.ZebraCrossing = true;


        ckGrid.Create();
        return ckGrid;
    }

}
