/*
 * Builds a read-only, unsortable, zebra-striped EMGrid over the given DataSet. The grid has the
 * fixed id and client name "ExpertRelatGrid". Eight bookkeeping columns are hidden, and Create is
 * called once all settings are applied.
 */
using System.Data;
using MilaVan;


/// <summary>
///ExpertRelatGridCreator 的摘要说明
/// </summary>
public class ExpertRelatGridCreator
{
	public ExpertRelatGridCreator()
	{
	}

	/// <summary>
	/// 创建关联专家列表
	/// </summary>
	/// <param name="ds">数据集</param>
	/// <param name="width">列表宽度</param>
	/// <param name="height">列表高度</param>
	/// <returns></returns>
	public EMGrid CreatExpertRelatGrid(DataSet ds,int width,int height)
	{
		EMGrid ExpertRelatGrid = new EMGrid();
		ExpertRelatGrid.ZebraCrossing = true;
		ExpertRelatGrid.SourceData = ds;
		ExpertRelatGrid.IsAppendDbClick = false;
		ExpertRelatGrid.IsSupportSort = false;
		// The key field is the first column of the first table, so the DataSet must contain at
		// least one table with one column.
		ExpertRelatGrid.KeyFieldName = ds.Tables[0].Columns[0].ColumnName;
		ExpertRelatGrid.Width = width;
        ExpertRelatGrid.ContentHeight = height;
		ExpertRelatGrid.ID = "ExpertRelatGrid";
		ExpertRelatGrid.IsEditGrid = false;
		ExpertRelatGrid.ClientInstanceName = "ExpertRelatGrid";		
		// Columns are hidden by name before Create runs.
		ExpertRelatGrid.ControlHeadStyleSet["DetailGUID"].Visible = false;
		ExpertRelatGrid.ControlHeadStyleSet["审核标志"].Visible = false;
		ExpertRelatGrid.ControlHeadStyleSet["录入人编号"].Visible = false;
		ExpertRelatGrid.ControlHeadStyleSet["共享人编号"].Visible = false;
        ExpertRelatGrid.ControlHeadStyleSet["备注"].Visible = false;
        ExpertRelatGrid.ControlHeadStyleSet["评测项目编号"].Visible = false;
        ExpertRelatGrid.ControlHeadStyleSet["责任人"].Visible = false;
        ExpertRelatGrid.ControlHeadStyleSet["修改日期"].Visible = false;
		ExpertRelatGrid.Create();
		return ExpertRelatGrid;
    }  
}
