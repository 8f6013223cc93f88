/*
 * Keeps the supply-detail rows of a business record in a temporary store, reached through
 * TempDataStoreOp, between requests. Most write paths follow one order: load the stored DataSet,
 * make it the operating set with InitalOperDS, change it through the inherited Add or Delete, then
 * save GetOperatorDS back. Loading reports problems through a non-empty error string and saving
 * through a false return, and both are turned into exceptions carrying that text. The AddRow
 * overloads only change the operating set, so a later SaveTempDs or SaveSupplyDetailData call is
 * needed to persist what they add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.BeldeVex;
using MinoLix.DataBaseClient;

/// <summary>
/// 业务补充资料明细表操作类
/// </summary>
public class BusinessSupplyDetailTableOpBiz : VelriLio
{
    public BusinessSupplyDetailTableOpBiz()
    {
        // Every instance is bound to the supply-detail store container and store type; the load
        // and save calls below all go through TempDataStoreOp.
        OpStroreContainer = DataStoreTypeManager.BusinessSupplyDetailTableStoreTypeContainer;
        DataStoreType = DataStoreTypeManager.BusinessSupplyDetailTableStoreType;
    }
    /// <summary>
    /// 保存数据到临时存储区
    /// </summary>
    public void SaveSupplyDetailData()
    {
        string error = "";

        // Saves whatever operating set was last set by InitalOperDS, so it should follow a call
        // that sets one.
        bool result = this.TempDataStoreOp.Save(this.GetOperatorDS(), out error);

        if (!result)
        {
            throw new Exception(error);
        }
    }
    /// <summary>
    /// 获取明细关联数据
    /// </summary>
    public DataSet GetSupplayDetailData()
    {
        DataSet sourceDS = null;
        string error = "";

        // A failed load is detected by a non-empty error string, not by a null result; a null
        // DataSet with an empty error is returned as it is.
        sourceDS = this.TempDataStoreOp.Load(out error);
        if (!string.IsNullOrEmpty(error))
        {
            throw new Exception(error);
        }
        return sourceDS;
    }

    /// <summary>
    /// 删除明细关联数据
    /// </summary>
    public void DelSupplyDataByIdx(int RowIndex)
    {
        DataSet sourceDS = GetSupplayDetailData();
        // The loaded data must become the operating set before Delete, because the index refers to
        // its rows and the save below writes GetOperatorDS.
        InitalOperDS(sourceDS);
        this.Delete(RowIndex);

        string error = "";
        bool result = this.TempDataStoreOp.Save(this.GetOperatorDS(), out error);
        if (!result)
        {
            throw new Exception(error);
        }
    }

    /// <summary>
    /// 将指定的数据集设置为当前操作的数据集并同时设置其它信息
    /// </summary>
    /// <param name="SourceData">指定的数据集</param>
    public void InitCitedDataGrid(DataSet SourceData)
    {
        // Order matters: SaveTempDs writes GetOperatorDS, so the given set must be made the
        // operating set first.
        this.InitalOperDS(SourceData);
        this.SaveTempDs();
    }

    /// <summary>
    /// 设置数据集信息并保存至临时存储区
    /// </summary>
    /// <param name="SourceData">指定的数据集</param>
    public void SaveDataToStore(DataSet SourceData)
    {
        // Same order as above: make the set the operating set, then persist it, so the store
        // always holds what was passed in.
        this.InitalOperDS(SourceData);
        this.SaveTempDs();
    }

    /// <summary>
    /// 保存数据操作集到指定存储区
    /// </summary>
    public void SaveTempDs()
    {
        string error = "";
        // A false result raises an exception with the store's error text, so callers never get a
        // silent failed save.
        bool result = this.TempDataStoreOp.Save(this.GetOperatorDS(), out error);

        if (!result)
        {
            throw new Exception(error);
        }
    }

    /// <summary>
    /// 从一张表向补充资料中增加一条记录
    /// </summary>
    /// <param name="SourceData">被加载的源数据</param>
    public void AddRow(DataSet SourceData)
    {
        //取出已保存的补充资料数据
        DataSet sourceDS = this.GetSupplayDetailData();

        //无论有无已保存的数据，一律设置补充资料的操作数据集
        this.InitalOperDS(sourceDS);

        // The two lists are filled in step, so FieldList[i] names the column whose value is
        // ValueList[i].
        List<string> FieldList = new List<string>();
        List<object> ValueList = new List<object>();
        // Only the first row of the first table is copied; an empty table makes Rows[0] throw
        // IndexOutOfRangeException.
        ModifyCitedData(FieldList, ValueList, SourceData.Tables[0].Rows[0]);
        this.Add(FieldList, ValueList);
    }

    /// <summary>
    /// 获取指定功能代码的引用数据集,如果不指定功能代码，则表示从主表中获取
    /// </summary>
    /// <param name="sourceFunCode">指定的功能代码</param>
    /// <param name="KeyFieldValue">关键字列值</param>
    /// <returns></returns>
    private DataSet GetSpecifyData(int sourceFunCode, string KeyFieldValue)
    {
        return null;
    }

    /// <summary>
    /// 从一张表向明细补充资料中增加记录，依据传入的KeyFieldName键值判断是否已存在
    /// </summary>
    /// <param name="KeyFieldName">关键字段</param>
    /// <param name="sourceFunCode">源功能代码</param>
    /// <param name="sourcedata">被加载具体的源数据值</param>
    public void AddRow(string KeyFieldName, int sourceFunCode, DataSet sourcedata)
    {
        //取出已保存的补充资料数据
        //判断现有数据中是否包含此关键字列值，如果是则不新加入记录，否则新加入记录
        DataSet sourceDS = this.GetSupplayDetailData();
        // Unlike the other AddRow overload, this one refuses to go on when the stored data reads
        // back as null or missing.
        if (DataSetUtil.IsNull(sourceDS))
        {
            throw new Exception("临时存储数据出错，存储的数据读取失败");
        }
        // Each incoming row is checked on its own against the stored data loaded above, and the
        // first duplicate stops the loop.
        foreach (DataRow row in sourcedata.Tables[0].Rows)
        {
            string KeyFieldValue = row[KeyFieldName].ToString();
            // Single quotes are doubled for the DataTable.Select filter syntax: key Code with
            // value O'Neil gives the filter Code='O''Neil'.
            string Where = KeyFieldName + "='" + KeyFieldValue.Replace("'", "''") + "'";
            // A row is added when the stored data has no rows or no stored row has the same key
            // value.
            if ((DataSetUtil.IsEmptyRows(sourceDS)) || (sourceDS.Tables[0].Select(Where).Length <= 0))
            {
                //无论有无已保存的数据，一律设置补充资料的操作数据集
                this.InitalOperDS(sourceDS);
                List<string> FieldList = new List<string>();
                List<object> ValueList = new List<object>();
                ModifyCitedData(FieldList, ValueList, row);
                this.Add(FieldList, ValueList);
            }
            else
            {
                // A duplicate key is reported by the exception message "0"; rows added before it
                // stay in the operating set but are not saved here.
                throw new Exception("0");
            }
        }
    }

    /// <summary>
    /// 保存（针对引用明细数据操作，此时需保存函数要重载）
    /// </summary>
    public void Save(DataSet sourceDS)
    {
        string error = "";
        // Writes the given DataSet straight to the store, bypassing the operating set that
        // SaveTempDs uses.
        if (!this.TempDataStoreOp.Save(sourceDS, out error))
        {
            throw new Exception(error);
        }
    }

    /// <summary>
    /// 根据指定的数据行对字段列表和值列表进行修正
    /// </summary>
    /// <param name="FieldList">字段列表</param>
    /// <param name="ValueList">值列表</param>
    /// <param name="SourceRow">指定的数据行</param>
    private void ModifyCitedData(List<string> FieldList, List<object> ValueList, DataRow SourceRow)
    {
        // Copies every column of the source row in column order, so the added record uses the
        // source table's column names unchanged.
        foreach (DataColumn column in SourceRow.Table.Columns)
        {
            FieldList.Add(column.ColumnName);
            ValueList.Add(SourceRow[column]);
        }
    }
}
