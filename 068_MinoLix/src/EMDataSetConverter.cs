using System;
using System.Collections.Generic;
using System.Data;
using MinoLix.DynamicEntity.EMDataSetBase;

/// <summary>
/// Turns a DataTable into the EMDataSet the Silverlight clients read: one EMField per column (its CLR type name,
/// caption, length, key and required flags) and one value list per row in column order, DBNull given as null.
/// </summary>
public class EMDataSetConverter
{
    /// <summary>The data set's first table as an EMDataSet.</summary>
    public EMDataSet GetEMDataSet(DataSet ds)
    {
        return GetEMDataSet(ds.Tables[0]);
    }

    public EMDataSet GetEMDataSet(DataTable table)
    {
        EMDataMeta meta = new EMDataMeta();
        meta.TableName = table.TableName;
        List<string> keys = new List<string>();
        foreach (DataColumn key in table.PrimaryKey) keys.Add(key.ColumnName);
        meta.TablePrimaryKey = keys.ToArray();
        foreach (DataColumn column in table.Columns)
        {
            EMField field = new EMField();
            field.FieldName = column.ColumnName;
            field.Caption = column.Caption;
            field.DataType = column.DataType.ToString();
            field.Expression = column.Expression;
            field.MaxLenght = column.MaxLength;
            field.IsKey = keys.Contains(column.ColumnName);
            field.IsRequire = !column.AllowDBNull;
            field.IsReadOnly = column.ReadOnly;
            meta.AddField(field);
        }

        EMData data = new EMData();
        data.FieldList = meta.FieldList;
        foreach (DataRow row in table.Rows)
        {
            if (row.RowState == DataRowState.Deleted) continue;
            List<object> values = new List<object>();
            foreach (DataColumn column in table.Columns)
                values.Add(row[column] == DBNull.Value ? null : row[column]);
            data.Add(values);
        }

        EMDataSet result = new EMDataSet();
        result.EMDataMeta = meta;
        result.EMData = data;
        return result;
    }
}
