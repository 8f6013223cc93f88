/*
 * Builds a target module's business data from one source record. LoadImportData loads the source
 * record by its key and an empty target, optionally runs import rules, then copies main-table
 * values, detail-table values or both, depending on GetDataType. Callers must set DataBaseClient,
 * both GNIDs, the source key value and GetDataType before calling it, and then read the result
 * from TargetModuleDataSet. Values are copied by an XML field map from the cached import
 * configuration or, when there is none, by matching target column captions to source column names.
 * sourceFunID is shared state that tells ImportTable which module's key field to carry over.
 */
using System;
using MinoLix.DataCache;
using MinoLix.DataBaseClient;
using System.Data;
using System.Xml;
using ContractMgrService.ROService.Rules;

namespace ContractMgrService.ROService.ImportDataServer
{
  /// <summary>
  /// 导入能各种数据
  /// </summary>
  class ImportData
  {
    /// <summary>
    /// Created in the constructor; its EMDataCache supplies the import configurations and module
    /// list lookups that every copy step uses.
    /// </summary>
    DataCacheFactory dataCache;
    /// <summary>
    /// 源数据
    /// </summary>
    BusinessData sourceModuleDataSet;

    /// <summary>
    /// Set through DataBaseClient; LoadImportData takes a connection from it for both loads, so it
    /// must be set first.
    /// </summary>
    IEMDataAccess dataAccess;

    private int sourseMainTableGNID;

    private object sourseMainTableKeyFieldValue;

    /// <summary>
    /// 导入数据的目的模块的主表GNID
    /// </summary>
    private int destMainTableGNID;

    private GetDataType getDataType;
    /// <summary>
    /// 目的数据
    /// </summary>
    BusinessData targetModuleDataSet;
    /// <summary>
    /// When true, LoadImportData runs the import rules after loading and before any values are
    /// copied.
    /// </summary>
    private bool isValidateData;
    /// <summary>
    /// 用于记录当前正在操作到的功能ID
    /// </summary>
    private int sourceFunID;

    /// <summary>
    /// 初始化类
    /// </summary>
    public ImportData()
    {
      dataCache = new DataCacheFactory();
    }

    public IEMDataAccess DataBaseClient
    {
      get
      {
        return dataAccess;
      }
      set
      {
        this.dataAccess = value;
      }
    }

    public int SourseMainTableGNID
    {
      get
      {
        return sourseMainTableGNID;
      }
      set
      {
        sourseMainTableGNID = value;
      }
    }

    public object SourseMainTableKeyFieldValue
    {
      get
      {
        return sourseMainTableKeyFieldValue;
      }
      set
      {
        sourseMainTableKeyFieldValue = value;
      }
    }

    /// <summary>
    /// 目的主表的模块GNID
    /// </summary>
    public int DestMainTableGNID
    {
      get
      {
        return this.destMainTableGNID;
      }
      set
      {
        this.destMainTableGNID = value;
      }
    }

    /// <summary>
    /// 获取数据后填充的数据类型
    /// </summary>
    public GetDataType GetDataType
    {
      get
      {
        return getDataType;
      }
      set
      {
        this.getDataType = value;
      }
    }

    /// <summary>
    /// 被赋值后的数据集
    /// </summary>
    public BusinessData TargetModuleDataSet
    {
      get
      {
        return targetModuleDataSet;
      }
    }
    /// <summary>
    /// 是否验证数据
    /// </summary>
    public bool IsValidateData
    {
      get
      {
        return isValidateData;
      }
      set
      {
        isValidateData = value;
      }
    }

    /// <summary>
    /// 获取数据， 获取任何数据后，还调用了api将主表中的默认数据填充好
    /// </summary>
    public void LoadImportData()
    {
      // The source is loaded by its key value, while the target below is loaded with a null key;
      // the copy steps then fill the target.
      sourceModuleDataSet = new BusinessData(SourseMainTableGNID);
      sourceModuleDataSet.Load(SourseMainTableKeyFieldValue, dataAccess.GetDbConn(), null, true);
      sourceModuleDataSet.LoadExtensionInfo();
      targetModuleDataSet = new BusinessData(DestMainTableGNID);
      targetModuleDataSet.Load(null, dataAccess.GetDbConn(), null, false);
      if (IsValidateData)
      {
        // Rules run before copying, so they see the target as it was loaded together with the full
        // source data.
        BusinessOperationAdapter.Instance.ExecuteRule(OperationLocation.Import, 0, targetModuleDataSet, sourceModuleDataSet, "Chinese");
      }
      // A GetDataType other than these three values leaves the target as loaded, with nothing
      // copied.
      if (GetDataType == GetDataType.GetMainTableData)
      {
        FillMainTable();
      }
      else if (GetDataType == GetDataType.GetSubTableData)
      {
        FillDetailTable();
      }
      else if (GetDataType == GetDataType.GetMainTableAndSubTableData)
      {
        FillMainTable();
        FillDetailTable();
      }
    }

    /// <summary>
    /// 加载主表数据
    /// </summary>
    private void FillMainTable()
    {
      //源数据主表表
      DataTable sourceTable = sourceModuleDataSet.MainDataSet.Tables[0];
      //目标主表表
      DataTable destTable = targetModuleDataSet.MainDataSet.Tables[0];

      // Values and keyFields are paired by position, so this finds the configuration whose
      // SourceGNID and DestGNID match this pair of main-table GNIDs.
      object[] values = new object[] { this.SourseMainTableGNID, this.DestMainTableGNID };
      string[] keyFields = new string[] { "SourceGNID", "DestGNID" };
      MinoLix.EMData.EMImportDataConfig emImportDataConfig = dataCache.EMDataCache.EMImportDataConfig.FindFirst(keyFields, values);

      // A configuration with empty map XML is handled like no configuration and falls back to name
      // matching.
      if (emImportDataConfig != null && !string.IsNullOrEmpty(emImportDataConfig.ImportDataMapXML))
      {
        this.sourceFunID = emImportDataConfig.SourceGNID;
        // The map copy only writes into rows that already exist, so one blank row is added first
        // for the single main record.
        DataRow newRow = destTable.NewRow();
        destTable.Rows.Add(newRow);

        //根据配置，复制数据
        ImportDataByImportDataMapXml(emImportDataConfig.ImportDataMapXML, destTable, sourceTable);
      }
      else
      {
        //根据字段名称来匹配导入的数据
        ImportTable(destTable, sourceTable);
      }

      object key = destTable.Rows[0][targetModuleDataSet.MainTableSysModuleList.KeyFieldName];

      //调用api为各个系统设置的自增字段获取数据来取得主键，进行填充
      //并且将选项菜单栏中获取到的按钮启用状态赋值到目标主表单据上但是没有保存到数据库

      targetModuleDataSet.LoadExtensionInfo();

      // Called last, so the copied values and the extension info are already in place.
      targetModuleDataSet.FillSystemAutoValue();
    }
    /// <summary>
    /// 加载子表数据
    /// </summary>
    private void FillDetailTable()
    {
      DataSet sourceDs;
      DataSet targetDs;
      //检查目标模块的所有子表单据，并自动赋值
      for (int i = 0; i <= (targetModuleDataSet.DetailTableConfigs.Length - 1); i++)
      {
        // Each target detail table is paired with an import configuration whose source is one of
        // the source module's detail tables; a target detail with no such configuration is left
        // untouched.
        MinoLix.EMData.EMImportDataConfig emImportDataConfig = GetEMImportDataConfig(targetModuleDataSet.DetailTableConfigs[i].DetailTableGNID);
        if (emImportDataConfig != null)
        {
          // The source detail set is found by the source module's DataViewName, and the target set
          // by the destination module's DataTableName.
          sourceDs = sourceModuleDataSet.DetailDataSets.FindByName(dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", emImportDataConfig.SourceGNID).DataViewName);
          // Set before ImportTable so that the key field of this source detail module is carried
          // over.
          sourceFunID = emImportDataConfig.SourceGNID;
          targetDs = targetModuleDataSet.DetailDataSets.FindByName(dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", emImportDataConfig.DestGNID).DataTableName);

          if (sourceDs != null && targetDs != null)
          {
            // Name matching runs first and the XML map then overwrites its mapped columns, so a
            // mapped field wins over a same-named one.
            ImportTable(targetDs.Tables[0], sourceDs.Tables[0]);
            if (!string.IsNullOrEmpty(emImportDataConfig.ImportDataMapXML))
            {
              ImportDataByImportDataMapXml(emImportDataConfig.ImportDataMapXML, targetDs.Tables[0], sourceDs.Tables[0]);
            }
          }
        }
      }
    }

    /// <summary>
    /// 根据原模块的子表典数据单据获取目标模块的子表数据
    /// </summary>
    /// <param name="destDetailGNID"></param>
    private MinoLix.EMData.EMImportDataConfig GetEMImportDataConfig(int destDetailGNID)
    {
      // Returns the first configuration, in cache order, that targets this detail GNID and whose
      // source is among the source module's detail tables, or null if none does. Example:
      // destination 5 has configurations with sources 10 and 20, and the source details are {20};
      // the one with source 20 is returned.
      MinoLix.EMData.EMImportDataConfig[] destEMImportDataConfigs = dataCache.EMDataCache.EMImportDataConfig.FindAll("DestGNID", destDetailGNID);

      for (int i = 0; i <= (destEMImportDataConfigs.Length - 1); i++)
      {
        bool isFindSourceDetail = false;
        for (int j = 0; j <= (sourceModuleDataSet.DetailTableConfigs.Length - 1); j++)
        {
          if (sourceModuleDataSet.DetailTableConfigs[j].DetailTableGNID == destEMImportDataConfigs[i].SourceGNID)
          {
            isFindSourceDetail = true;
            break;
          }
        }
        if (isFindSourceDetail)
        {
          return destEMImportDataConfigs[i];
        }
      }
      return null;
    }

    /// <summary>
    /// Each child of the root element holds the source field name as its first child and the
    /// destination field name as its second. A pair is skipped when either column is missing.
    /// Target row j receives source row j, so the copy follows the target's existing row count.
    /// </summary>
    private void ImportDataByImportDataMapXml(string importDataMapXml, DataTable targetTable, DataTable sourceTable)
    {
      //根据xml配置导入
      XmlDocument xdoc = new XmlDocument();
      // Clearing the resolver keeps the parser from fetching external resources referenced by the
      // stored map.
      xdoc.XmlResolver = null;
      xdoc.LoadXml(importDataMapXml);
      XmlNode rootNode = xdoc.DocumentElement;
      //根据配置复制源字段到目标字段
      for (int i = 0; i <= (rootNode.ChildNodes.Count - 1); i++)
      {
        XmlNode nodeFieldMap = rootNode.ChildNodes[i];
        string sourcefield = nodeFieldMap.ChildNodes[0].InnerText;
        string destField = nodeFieldMap.ChildNodes[1].InnerText;
        if (targetTable.Columns.Contains(destField) && sourceTable.Columns.Contains(sourcefield))
        {
          for (int j = 0; j <= (targetTable.Rows.Count - 1); j++)
          {
            targetTable.Rows[j][destField] = sourceTable.Rows[j][sourcefield];
          }
        }
      }
    }

    /// <summary>
    /// Copies source rows to target rows by position and adds target rows when the source has more.
    /// Target rows beyond the source count keep their values.
    /// </summary>
    private void ImportTable(DataTable targetTable, DataTable sourceTable)
    {
      // The key field name of the module in sourceFunID, or an empty name when the module list has
      // no entry for it.
      string keyField = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", sourceFunID) == null ? "" : dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", sourceFunID).KeyFieldName;
      for (int i = 0; i <= (sourceTable.Rows.Count - 1); i++)
      {
        if (targetTable.Rows.Count < (i + 1))
        {
          //添加目标主表数据行
          //设置好默认值
          targetTable.Rows.Add(targetTable.NewRow());
        }
        for (int j = 0; j <= (targetTable.Columns.Count - 1); j++)
        {
          // Matching uses the target column's Caption, which is the ColumnName unless a caption
          // was set.
          if (sourceTable.Columns.Contains(targetTable.Columns[j].Caption))
          {
            //将原主表数据赋值到目标主表
            targetTable.Rows[i][j] = sourceTable.Rows[i][targetTable.Columns[j].Caption];
          }
        }
        //如果不包含keyField列，证明直接设置的默认值，直接设置列值
        if (!targetTable.Columns.Contains(keyField) && sourceTable.Columns.Contains(keyField))
        {
          // When the target lacks the source's key column, it is added as a string column so the
          // key travels with the row; later rows find the column and take the else branch.
          targetTable.Columns.Add(keyField);
          targetTable.Rows[i][keyField] = sourceTable.Rows[i][keyField];
        }
        else if(sourceTable.Columns.Contains(keyField))
        {
          targetTable.Rows[i][keyField] = sourceTable.Rows[i][keyField];
        }
      }
    }
  }


}
