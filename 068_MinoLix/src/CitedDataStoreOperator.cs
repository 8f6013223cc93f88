/*
 * Keeps a temporary store of rows cited from source documents for a cited-data grid. Most methods
 * follow the same cycle. They load the stored data set through TempDataStoreOp, hand it to the
 * inherited InitalOperDS, change it with the inherited Add or Delete, and write GetOperatorDS back
 * through TempDataStoreOp.Save. The AddRow overloads check the stored first table for the key
 * value before adding. A key that is already there ends the call with an exception whose message
 * is "0". Store read and write failures become exceptions that carry the store's own error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MinoLix.BeldeVex;
using MinoLix.Util.DS;
using PririRo.EM.CitedData;

/// <summary>
/// 引用单据操作临时数据存储的操作类
/// </summary>
public class CitedDataStoreOperator:VelriLio
{
    /// <summary>
    /// Chooses the cited-data container and store type from DataStoreTypeManager for this
    /// operator's inherited store settings.
    /// </summary>
    public CitedDataStoreOperator()
    {
        OpStroreContainer = DataStoreTypeManager.CitedDataContainer;
        DataStoreType = DataStoreTypeManager.CitedDataStoreType;
    }

    /// <summary>
    /// 保存引用的单据数据
    /// </summary>
    public void SaveCitedData()
    {
        string errorMsg;
        // Save reports failure through its bool result, and errorMsg is only thrown when that
        // result is false.
        bool result = TempDataStoreOp.Save(GetOperatorDS(), out errorMsg);
        if (!result)
        {
            throw new Exception(errorMsg);
        }
    }
    /// <summary>
    /// 获取引用的单据临时数据
    /// </summary>
    /// <returns></returns>
    public DataSet GetCitedData()
    {
        DataSet citedDS = null;
        string errorMsg;
        citedDS = TempDataStoreOp.Load(out errorMsg);
        // Load is judged by errorMsg rather than by the returned set, so any non-empty message
        // counts as a failure even if a data set came back.
        if (!string.IsNullOrEmpty(errorMsg))
        {
            throw new Exception(errorMsg);
        }
        return citedDS;
    }

    /// <summary>
    /// 删除指定行号的数据
    /// </summary>
    /// <param name="RowIndex"></param>
    public void DelCitedDataByIdx(int RowIndex)
    {
        DataSet citedDS = GetCitedData(); //获取存的引用数据
        // The stored rows must be loaded into the operator set before Delete, so RowIndex refers
        // to a row position in the stored data.
        InitalOperDS(citedDS);
        Delete(RowIndex);
        string errorMsg;
        bool rs =TempDataStoreOp.Save(GetOperatorDS(), out errorMsg);
         if (!rs)
        {
            throw new Exception(errorMsg);
        }
    }

    /// <summary>
    /// 初始化CitedDataGrid数据，引用单据内容
    /// </summary>
    /// <param name="SourceData">进来的查询出来的数据</param>
    public void InitCitedDataGrid(DataSet SourceData)
    {
        
        // SourceData replaces the operator set and is persisted at once, so the store starts out
        // holding exactly the queried rows.
        InitalOperDS(SourceData);
        SaveTempDs();
    }
    /// <summary>
    /// 保存临时数据
    /// </summary>
    public void SaveTempDs()
    {
        string errorMsg;
        bool result = TempDataStoreOp.Save(GetOperatorDS(), out errorMsg);
        if (!result)
        {
            throw new Exception(errorMsg);
        }
    }
    /// <summary>
    /// 添加引用数据
    /// </summary>
    /// <param name="SourceData"></param>
    public void AddRow(DataSet SourceData)
    {
        DataSet citedDS = GetCitedData(); //获取存的引用数据
        InitalOperDS(citedDS);

        List<string> FieldList = new List<string>();
        List<object> ValueList = new List<object>();
        // Only the first row of the first table is copied, with every column of that table.
        ModifyCitedData(FieldList, ValueList, SourceData.Tables[0].Rows[0]);
        Add(FieldList, ValueList);
    }

    /// <summary>
    /// 增加引用单据扫描条形码
    /// </summary>
    /// <param name="KeyFieldName">Key关键字</param>
    /// <param name="KeyFieldValue">Key关键字的值</param>
    /// <param name="sourceFunCode">源单据功能号</param>
    /// <returns>是否成功增加</returns>
    public bool AddRow(string KeyFieldName, string KeyFieldValue, int sourceFunCode)
    {
        bool isSuccess = false;
        DataSet citedDS = GetCitedData(); //获取存的引用数据
        // A stored set that cannot be read is reported here, before the duplicate check below
        // relies on citedDS.Tables[0].
        if (DataSetUtil.IsNull(citedDS))
        {
            throw new Exception("临时存储数据出错，存储的数据读取失败");
        }
        // Single quotes are doubled for the DataTable.Select expression; for example KeyFieldName
        // "BillNo" and value "A'1" give the filter BillNo='A''1'.
        string CompareFilter = KeyFieldName + "='" + KeyFieldValue.Replace("'", "''") + "'";
        if (citedDS.IsEmptyRows() || citedDS.Tables[0].Select(CompareFilter).Length <= 0)
        {
            //获取刷扫描查询出来的 Key关键字对应的数据
            DataSet sourceData =  GetSpecifyData(sourceFunCode, KeyFieldValue);
            InitalOperDS(citedDS);

            List<string> FieldList = new List<string>();
            List<object> ValueList = new List<object>();
            ModifyCitedData(FieldList, ValueList, sourceData.Tables[0].Rows[0]);
            Add(FieldList, ValueList);
            // A duplicate throws instead of returning, so this method returns true whenever it
            // returns at all.
            isSuccess = true;
        }
        else
        {
            throw new Exception("0");
        }
        return isSuccess;
    }

    /// <summary>
    /// 获取引用字段的的数据
    /// </summary>
    /// <param name="sourceFunCode">源单据功能号</param>
    /// <param name="KeyFieldValue">备料任务编号的值</param>
    /// <returns></returns>
    private DataSet GetSpecifyData(int sourceFunCode,string KeyFieldValue)
    {
        CiteDataBiz biz = new CiteDataBiz();
        return biz.GetSpecifyData(sourceFunCode, KeyFieldValue);
    }

    /// <summary>
    /// 增加引用单据
    /// </summary>
    /// <param name="KeyFieldName">Key关键字</param>       
    /// <param name="sourceFunCode">源单据功能号</param>
    /// <param name="sourcedata">数据源</param>
    public void AddRow(string KeyFieldName, int sourceFunCode, DataSet sourcedata)
    {
        DataSet citedDS = GetCitedData(); //获取存的引用数据
        if (DataSetUtil.IsNull(citedDS))
        {
            throw new Exception("临时存储数据出错，存储的数据读取失败");
        }

        // Each row is checked for duplicates and added with its own values; the first duplicate
        // stops the loop with "0" after earlier rows were added.
        foreach (DataRow r in sourcedata.Tables[0].Rows)
        {
            // Each source row is matched against the stored set by the value in its own
            // KeyFieldName column.
            string KeyFieldValue = r[KeyFieldName].ToString();
            string CompareFilter = KeyFieldName + "='" + KeyFieldValue.Replace("'", "''") + "'";
            if (citedDS.IsEmptyRows() || citedDS.Tables[0].Select(CompareFilter).Length <= 0)
            {
                // The operator set is re-initialised from citedDS on every added row.
                InitalOperDS(citedDS);

                List<string> FieldList = new List<string>();
                List<object> ValueList = new List<object>();
                ModifyCitedData(FieldList, ValueList, r);
                Add(FieldList, ValueList);

            }
            else
            {
                throw new Exception("0");
            }
        }
    }
    /// <summary>
    /// 保存引用参数
    /// </summary>
    /// <param name="sourceDS"></param>
    public void Save(DataSet sourceDS)
    {
        string ErrorMsg;
        // sourceDS is written as given, without passing through the operator set.
        bool rs = TempDataStoreOp.Save(sourceDS, out ErrorMsg);
        if (!rs)
        {
            throw new Exception(ErrorMsg);
        }
    }
    /// <summary>
    /// 收集数据行的字段及其值
    /// </summary>
    /// <param name="FieldList">收集字段的列表</param>
    /// <param name="ValueList">收集字段要用的数据的列表</param>
    /// <param name="SourceRow">工单领料详细查询语句要用的数据源中的一行</param>

    private void ModifyCitedData(List<string> FieldList, List<object> ValueList, DataRow SourceRow)
    {
        // Names and values are appended in column order, so FieldList[i] and ValueList[i] always
        // describe the same column.
        foreach (DataColumn c in SourceRow.Table.Columns)
        {
            FieldList.Add(c.ColumnName);
            ValueList.Add(SourceRow[c]);
        }
    }
}
