/*
 * Builds read-only EMGrid controls from a data set for display. Each method makes a fresh grid and
 * sets its ID, client name, key field, size and column styles before it calls Create and returns
 * the grid. GetDetailEMGrid and GetSuplyDetailEMGrid both use the ID "Detail", while
 * GetSupplyEMGrid uses "Test", so the client name a page sees depends on which method built the
 * grid.
 */
using System.Data;
using MinoLix.DA;
using MilaVan;
/// <summary>
/// 合同订立费用到款录入界面Grid显示类
/// </summary>
public class EMGridDisply
{
    public EMGridDisply()
    {

    }
    public EMGrid GetDetailEMGrid(DataSet ds,int width,int hight)
    {
            EMGrid detailGrid = new EMGrid();
            detailGrid.ID = "Detail";
            detailGrid.SourceData = ds;
            detailGrid.Width = width;
            detailGrid.ContentHeight = hight;
            detailGrid.IsEditGrid = false;
            detailGrid.ClientInstanceName = "Detail";
            detailGrid.KeyFieldName = "业务代理编号";
            // One style object sets the 业务代理 column to a width of 300.
            MilaVan.ControlStyle clName = new MilaVan.ControlStyle();
            clName.Width = 300;
            // The two status columns stay in the source data but are hidden in the header style
            // set.
            detailGrid.ControlHeadStyleSet["审核标志"].Visible = false;
            detailGrid.ControlHeadStyleSet["生效标志"].Visible = false;
            detailGrid.AddControlStyleSet("业务代理", clName);  
            detailGrid.Create();
            return detailGrid;
    }


    /// <summary>
    /// 表详情显示
    /// </summary>
    public EMGrid GetSuplyDetailEMGrid(DataSet ds)
    {
        EMGrid detailGrid = new EMGrid();
        detailGrid.ID = "Detail";
        detailGrid.SourceData = ds;
        // Unlike the other two methods, this one fixes the size at 665 by 140 and keys rows by
        // 功能编号 instead of 业务代理编号.
        detailGrid.Width = 665;
        detailGrid.ContentHeight = 140;
        detailGrid.IsEditGrid = false;
        detailGrid.ClientInstanceName = "Detail";
        detailGrid.KeyFieldName = "功能编号";
        detailGrid.Create();
        return detailGrid;
    }

    public EMGrid GetSupplyEMGrid(DataSet ds, int width, int hight)
    {
        EMGrid detailGrid = new EMGrid();
        detailGrid.ID = "Test";
        detailGrid.SourceData = ds;
        detailGrid.Width = width;
        detailGrid.ContentHeight = hight;
        detailGrid.IsEditGrid = false;
        detailGrid.ClientInstanceName = "Test";
        detailGrid.KeyFieldName = "业务代理编号";
        MilaVan.ControlStyle clName = new MilaVan.ControlStyle();
        clName.Width = 300;
        detailGrid.AddControlStyleSet("业务代理", clName);
        detailGrid.Create();
        return detailGrid;
    }
}
