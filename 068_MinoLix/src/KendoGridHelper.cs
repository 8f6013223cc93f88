/*
 * Builds the JSON-like column arrays for a Kendo grid as strings. The DataTable constructor
 * supports Build, which walks Source's columns; the field-list constructor supports BuildReload,
 * which walks visibleFieldList. Each public getter rebuilds both StringBuilders before returning
 * one of them, so repeated calls do not accumulate text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

/// <summary>
///封装当前项目的操作类来生成Kendo Grid组件的Column内容
/// </summary>
public class KendoGridHelper : IKendoGridHelper
{
    /// <summary>
    /// Reused between calls and cleared at the start of each build.
    /// </summary>
    private StringBuilder sbColumnNames;
    private StringBuilder sbColumnModels;
    /// <summary>
    /// When null, Build falls back to the default output; when set, its output is used as-is, and
    /// each entry must end in a separator character because the final character is trimmed.
    /// </summary>
    public Func<DataColumn,string> ColumnNameGenarator;
    public Func<DataColumn, string> ColumnModelGenarator;

    public DataTable Source;
    public List<string> visibleFieldList;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="dt">数据源</param>
    public KendoGridHelper(DataTable dt, Func<DataColumn, string> columnNameGenarator, Func<DataColumn, string> columnModelGenarator)
    {
        sbColumnNames = new StringBuilder();
        sbColumnModels = new StringBuilder();
        if (dt == null || dt.Columns.Count == 0)
        {
            throw new ArgumentException("必须传入有数据列的DataTable");
        }

        Source = dt;
        ColumnNameGenarator = columnNameGenarator;
        ColumnModelGenarator = columnModelGenarator;
    }

    public KendoGridHelper(List<string> fieldList, Func<DataColumn, string> columnNameGenarator, Func<DataColumn, string> columnModelGenarator)
    {
        sbColumnNames = new StringBuilder();
        sbColumnModels = new StringBuilder();
        if (fieldList == null || fieldList.Count == 0)
        {
            throw new ArgumentException("传入数据为空");
        }

        this.visibleFieldList = fieldList;
        ColumnNameGenarator = columnNameGenarator;
        ColumnModelGenarator = columnModelGenarator;
    }


    public string GetKendoGridColumnNames()
    {
        Build();
        return sbColumnNames.ToString();
    }

    /// <summary>
    /// Returns the model array built from visibleFieldList, not the names array.
    /// </summary>
    public string GetKendoGridColumnNamesByArray()
    {
        BuildReload();
        return sbColumnModels.ToString();
    }

    public string GetKendoGridColumnModels()
    {
        Build();
        return sbColumnModels.ToString();
    }

    /// <summary>
    /// 创建Grid的ColumnNames,ColumnModels方法
    /// </summary>
    public void Build()
    {
        sbColumnNames.Clear();
        sbColumnModels.Clear();
        sbColumnNames.Append("[");
        sbColumnModels.Append("[");
        foreach (DataColumn dtcol in Source.Columns)
        {
            // With columns Id and Name and no generators, the result is ['Id','Name'], since
            // Caption equals ColumnName unless set.
            sbColumnNames.Append(ColumnNameGenarator == null ? "'" + dtcol.Caption + "'," : ColumnNameGenarator.Invoke(dtcol));
            string tmpColModel = string.Format("{{\"field\": \"{0}\", \"title\": \"{1}\"}},",
                dtcol.ColumnName, dtcol.ColumnName);
            // The default model for column Id is {"field": "Id", "title": "Id"}, using ColumnName
            // for both keys.
            sbColumnModels.Append(ColumnModelGenarator == null? tmpColModel : ColumnModelGenarator.Invoke(dtcol));
        }
        // Drops the trailing comma of the last entry; the constructors reject empty inputs, so at
        // least one entry exists.
        sbColumnNames.Remove(sbColumnNames.Length - 1, 1);
        sbColumnNames.Append("]");
        sbColumnModels.Remove(sbColumnModels.Length - 1, 1);
        sbColumnModels.Append("]");
    }

    /// <summary>
    /// Ignores both generators and always uses the quoted name and the default field/title model.
    /// </summary>
    public void BuildReload()
    {
        sbColumnNames.Clear();
        sbColumnModels.Clear();
        sbColumnNames.Append("[");
        sbColumnModels.Append("[");
        foreach (string column in visibleFieldList)
        {
            sbColumnNames.Append("'" + column + "',");
            string tmpColModel = string.Format("{{\"field\": \"{0}\", \"title\": \"{1}\"}},",
                column, column);
            sbColumnModels.Append(tmpColModel);
        }
        sbColumnNames.Remove(sbColumnNames.Length - 1, 1);
        sbColumnNames.Append("]");
        sbColumnModels.Remove(sbColumnModels.Length - 1, 1);
        sbColumnModels.Append("]");
    }
}
