/*
 * 创建EMGRid自定义的工具
 */
using MilaVan;
using System.Data;

public class WorkFlowEMGridCreator
{
    public WorkFlowEMGridCreator()
    {

    }

    /// <summary>
    /// Builds a read-only workflow list grid at the caller's size, keyed by 流程编号. The key column
    /// and the position and detail columns are hidden, and 功能编号 is centered.
    /// </summary>
    public EMGrid FixedWFGrid(DataSet ds,int width,int hight)
    {
        MilaVan.EMGrid emGrid = new  MilaVan.EMGrid();
        emGrid.ID = "MainGrid";
        emGrid.SourceData = ds;
        emGrid.Width = width;
        emGrid.ContentHeight = hight;
        emGrid.IsEditGrid = false;
        emGrid.ClientInstanceName = "MainGrid";
        emGrid.KeyFieldName = "流程编号";
        emGrid.RowHeight = 10;
        emGrid.ControlHeadStyleSet["流程编号"].Visible = false;
        emGrid.ControlHeadStyleSet["允许使用岗位编号"].Visible = false;
        emGrid.ControlHeadStyleSet["流程涉及岗位编号"].Visible = false;
        emGrid.ControlHeadStyleSet["详细说明"].Visible = false;
        emGrid.ControlHeadStyleSet["功能编号"].CellAlign = "center";

        // Create is called only after every setting, so the returned grid is already built.
        emGrid.Create();
        return emGrid;
    }

    /// <summary>
    /// Builds the read-only step grid at the caller's size. Unlike in the list grid, the key 流程步骤编号
    /// stays visible and centered, while the flow number and the step flag columns are hidden.
    /// </summary>
    public EMGrid FixedWFStepEMGrid(DataSet ds, int width, int hight)
    {
        MilaVan.EMGrid emGrid = new EMGrid();
        emGrid.ID = "FlowStepDetail";
        emGrid.SourceData = ds;
        emGrid.Width = width;
        emGrid.ContentHeight = hight;
        emGrid.IsEditGrid = false;
        emGrid.ClientInstanceName = "FlowStepDetail";
        emGrid.KeyFieldName = "流程步骤编号";
        emGrid.RowHeight = 10;
        emGrid.ControlHeadStyleSet["是否可插入前置节点"].Visible = false;
        emGrid.ControlHeadStyleSet["是否可插入后续节点"].Visible = false;
        emGrid.ControlHeadStyleSet["流程步骤编号"].CellAlign = "center";
        emGrid.ControlHeadStyleSet["知会岗位编号"].Visible = false;
        emGrid.ControlHeadStyleSet["流程编号"].Visible = false;
        emGrid.ControlHeadStyleSet["是否可更改"].Visible = false;
        emGrid.ControlHeadStyleSet["是否提醒"].Visible = false;

        emGrid.Create();
        return emGrid;
    }

    /// <summary>
    /// Builds the approval history grid at a fixed 690 by 370, whatever size the page has. The key
    /// column 编号 is hidden by registering a new ControlStyle through AddControlStyleSet, not
    /// through the ControlHeadStyleSet indexer used for the other columns.
    /// </summary>
    public MilaVan.EMGrid ApproveHistoryEmGrid(DataSet DS)
    {
        MilaVan.EMGrid emgrid = new MilaVan.EMGrid();
        emgrid.ID = "WFMindGrid";                     //设置控件的唯一KEY值
        emgrid.SourceData = DS;
        emgrid.Width = 690;                         //控件宽度
        emgrid.ContentHeight = 370;                 //控件的高度
        emgrid.IsEditGrid = false;
        MilaVan.ControlStyle cs = new MilaVan.ControlStyle();
        cs.Visible = false;
        emgrid.AddControlStyleSet("编号", cs);
        emgrid.ClientInstanceName = "WFMindGrid";
        emgrid.KeyFieldName = "编号";
        emgrid.ControlHeadStyleSet["本次流程序号"].CellAlign = "center";
        emgrid.ControlHeadStyleSet["流程步骤编号"].Visible = false;
        emgrid.ControlHeadStyleSet["流程编号"].Visible = false;
        emgrid.Create();
        return emgrid;
    }


}
