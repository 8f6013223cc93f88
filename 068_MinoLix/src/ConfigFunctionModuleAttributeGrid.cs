using System.Data;
using System.Linq;
using MilaVan;
using MinoLix.OperateDataSet;

public class ConfigFunctionModuleAttributeGrid
{
      AccessROServer link;
    /// <summary>
    /// 构造函数
    /// </summary>
    public ConfigFunctionModuleAttributeGrid()
    {
    }
    /// <summary>
    /// 取得所有功能模块的配置信息
    /// </summary>
    public System.Data.DataSet GetEMGConfigMouduleDS(string language)
    {
        //创建数据集对象
        DataSet dsColunmName = new DataSet();
        // Filled only when translation succeeds; otherwise columns keep their own names as
        // captions.
        DataSet dsColunmCaption = new DataSet();

        //创建接口对象
        link = new AccessROServer();
        //取得功能模块列表的信息
        string data, ex;
        // When the call fails the empty DataSet is kept, and the caption loop below is then
        // skipped.
        if (link.GetConfigModuleService().GetAllSysModuleList(out data, out ex))
        {
            dsColunmName = OperateDataSet.ToDataSet(data);
        }
        if (link.GetPublicService().TranslateFieldName(language, "SysModuleList", out data, out ex))
        {
            dsColunmCaption = OperateDataSet.ToDataSet(data);
            // Each column's caption comes from the translation row whose FieldName equals the
            // column name; a column without a matching row keeps its own name as caption.
            for (int i = 0; dsColunmName.Tables.Count > 0 && i < dsColunmName.Tables[0].Columns.Count; i++)
            {
                DataRow[] captionRows = dsColunmCaption.Tables[0].Select("FieldName='" + dsColunmName.Tables[0].Columns[i].ColumnName + "'");
                if (captionRows.Length > 0)
                    dsColunmName.Tables[0].Columns[i].Caption = captionRows[0]["FieldCaption"].ToString();
            }
        }
        return dsColunmName;
    }
    /// <summary>
    /// 取得功能模块配置属性的Grid对象
    /// </summary>
    /// <param name="ds">数据集</param>
       /// <param name="EmWith">窗体宽度</param>
       ///  <param name="EmGHeidth">窗体高度</param>
    public EMGrid GetConfigFunctionModuleEMGrid(DataSet ds, int EmWith, int EmGHeidth)
    {
        EMGrid grdConfig = new EMGrid();
        grdConfig.ID = "grd";
        grdConfig.SourceData = ds;
        grdConfig.Width = EmWith;
        // Subtracts 50 from the given height for the grid content, so a height of 600 gives 550.
        grdConfig.ContentHeight = EmGHeidth - 50;
        grdConfig.IsEditGrid = false;
        grdConfig.ClientInstanceName = "grd";
        // The key field and the two centred columns are looked up by these captions, so the source
        // DataSet must contain these column names.
        grdConfig.KeyFieldName = "功能编号";
        grdConfig.IsAppendDbClick = true;
        grdConfig.ZebraCrossing = true;
        grdConfig.ControlHeadStyleSet["功能编号"].CellAlign = "center";
        grdConfig.ControlHeadStyleSet["工作流模式"].CellAlign = "center";
        grdConfig.Create();
        return grdConfig;
    }
}
