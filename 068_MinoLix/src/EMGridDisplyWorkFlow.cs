/*
 * Builds three read-only EMGrid controls from DataSets: a main grid keyed by 流程编号, a step-detail
 * grid keyed by 流程步骤编号, and an approval history grid keyed by 编号. Each method sets ID and
 * ClientInstanceName to the same string, assigns data and size, and hides columns by name. Create
 * is called only after all these settings.
 */
using System.Data;
using MilaVan;
/// <summary>
/// UI部件构造类
/// </summary>
public class EMGridDisplyWorkFlow
{
    public EMGridDisplyWorkFlow()
    {
    }

    public EMGrid GetMainEMGrid(DataSet ds, int width, int hight)
    {
        EMGrid MainEMGrid = new EMGrid();
        MainEMGrid.ID = "MainGrid";
        MainEMGrid.SourceData = ds;
        MainEMGrid.Width = width;
        MainEMGrid.ContentHeight = hight;
        MainEMGrid.IsEditGrid = false;
        MainEMGrid.ClientInstanceName = "MainGrid";
        // KeyFieldName names the column that identifies each row, and it stays the key even though
        // the column is hidden just below.
        MainEMGrid.KeyFieldName = "流程编号";
        MainEMGrid.RowHeight = 10;
        // ControlHeadStyleSet is indexed by column name, so these names must match columns in the
        // DataSet passed in.
        MainEMGrid.ControlHeadStyleSet["流程编号"].Visible = false;
        MainEMGrid.ControlHeadStyleSet["允许使用岗位编号"].Visible = false;
        MainEMGrid.ControlHeadStyleSet["流程涉及岗位编号"].Visible = false;
        MainEMGrid.ControlHeadStyleSet["详细说明"].Visible = false;
        MainEMGrid.ControlHeadStyleSet["功能编号"].CellAlign = "center";
        MainEMGrid.ControlHeadStyleSet["复杂约束内容"].Visible = false;
        MainEMGrid.Create();
        return MainEMGrid;
    }

    public EMGrid GetDetailEMGrid(DataSet ds, int width, int hight )
    {
        EMGrid DetailEMGrid = new EMGrid();
        DetailEMGrid.ID = "FlowStepDetail";
        DetailEMGrid.SourceData = ds;
        DetailEMGrid.Width = width;
        DetailEMGrid.ContentHeight = hight;
        DetailEMGrid.IsEditGrid = false;
        DetailEMGrid.ClientInstanceName = "FlowStepDetail";
        DetailEMGrid.KeyFieldName = "流程步骤编号";
        DetailEMGrid.RowHeight = 10;
        // Hides the flag and id columns so that only descriptive step data is shown.
        DetailEMGrid.ControlHeadStyleSet["是否可插入前置节点"].Visible = false;
        DetailEMGrid.ControlHeadStyleSet["是否可插入后续节点"].Visible = false;
        DetailEMGrid.ControlHeadStyleSet["流程步骤编号"].CellAlign = "center";
        DetailEMGrid.ControlHeadStyleSet["知会岗位编号"].Visible = false;
        DetailEMGrid.ControlHeadStyleSet["流程编号"].Visible = false;
        DetailEMGrid.ControlHeadStyleSet["是否可更改"].Visible = false;
        DetailEMGrid.ControlHeadStyleSet["是否提醒"].Visible = false;
        DetailEMGrid.Create();
        return DetailEMGrid;
    }
    public EMGrid CreateApproveHistoryEmGrid(DataSet DS)
    {
        EMGrid emGrid = new EMGrid();

        emGrid.ID = "WFMindGrid";
        emGrid.SourceData = DS;
        // Size is fixed at 500 by 295 here, whereas the other two grids take width and height from
        // the caller.
        emGrid.Width = 500;
        emGrid.ContentHeight = 295;
        emGrid.IsEditGrid = false;
        // The key column 编号 is hidden by registering a style through AddControlStyleSet instead of
        // through ControlHeadStyleSet.
        ControlStyle myStyle = new ControlStyle();
        myStyle.Visible = false;
        emGrid.AddControlStyleSet("编号", myStyle);
        emGrid.ClientInstanceName = "WFMindGrid";
        emGrid.KeyFieldName = "编号";
        emGrid.ControlHeadStyleSet["本次流程序号"].CellAlign = "center";
        emGrid.Create();
        return emGrid;
    }
}
