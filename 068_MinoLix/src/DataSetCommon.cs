using System;
using System.Data;
using System.Text;
using MinoLix.OperateDataSet;
using MinoLix.CommonService;

/// <summary>
/// Helpers that fetch view schemas from services and render dataset rows as XML fragments.
/// </summary>
public class DataSetCommon
{
    /// <summary>
    /// 通过服务获取视图结构
    /// </summary>
    /// <param name="FunId"></param>
    /// <returns></returns>
    public static DataSet GetViewSchema(int FunId)
    {
        AccessROServer accessServer = new AccessROServer();
        string dataXml = "";
        string errMsg = "";
        // Both schema loaders throw with the server's message when the call reports failure, so
        // callers never receive a null dataset from them.
        if (accessServer.GetFunIDQueryService().GetViewSchemaXml(FunId, out dataXml, out errMsg))
        {
            return OperateDataSet.ToDataSet(dataXml);
        }
        throw new Exception(errMsg);
    }

    /// <summary>
    /// 通过公共服务获取视图结构
    /// </summary>
    /// <param name="FunId"></param>
    /// <returns></returns>
    public static DataSet CommGetViewSchema(int FunId)
    {
        CalnoTro commonService = new CalnoTro();
        string dataXml = "";
        string errMsg = "";
        if (commonService.GetViewSchemaXml(FunId, out dataXml, out errMsg))
        {
            return OperateDataSet.ToDataSet(dataXml);
        }
        throw new Exception(errMsg);
    }

    /// <summary>
    /// 获取带结构的数据集XML
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    public static string GetDataSetXMLWithSchema(DataSet ds)
    {
        // Index 41 is taken as the end of the schema's XML declaration; the root element is
        // inserted there so schema and data share one root. Schemas shorter than 41 characters
        // make Substring throw.
        string schema = ds.GetXmlSchema();
        StringBuilder builder = new StringBuilder();
        builder.Append(schema.Substring(0, 41) + "<NewDataSet>" + schema.Substring(41, schema.Length - 41) + ds.GetXml() + "</NewDataSet>");
        return builder.ToString();
    }

    /// <summary>
    /// 获取第一行数据的XML
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    public static string GetRowDataFromDataSet(DataSet ds)
    {
        return GetRowDataFromDataSet(ds, 0);
    }

    /// <summary>
    /// 获取指定行数据的XML
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="RowIndex"></param>
    /// <returns></returns>
    public static string GetRowDataFromDataSet(DataSet ds, int RowIndex)
    {
        // Only the first table is read; a dataset with no tables throws here instead of returning
        // the prompt text.
        // Only the upper bound is checked; a negative RowIndex reaches Rows[RowIndex] and throws.
        if (RowIndex > ds.Tables[0].Rows.Count - 1)
        {
            // Returns a prompt string rather than XML, so callers must tell it apart from a
            // "<RowData>" result.
            return "请选择一行";
        }

        DataTable table = ds.Tables[0];
        DataRow row = table.Rows[RowIndex];
        StringBuilder builder = new StringBuilder();
        builder.Append("<RowData>");
        for (int i = 0; i < table.Columns.Count; i++)
        {
            // Null columns are omitted entirely rather than written as empty elements.
            if (row[i] == DBNull.Value)
                continue;

            DataColumn column = table.Columns[i];
            builder.Append("<");
            // The caption is used as the element name unescaped, so captions must already be valid
            // XML names.
            builder.Append(column.Caption);
            builder.Append(">");
            // Dates are rendered as yyyy-MM-dd with the time dropped, e.g. 2020-03-05 14:30
            // becomes 2020-03-05; the round trip through ToString and Parse depends on the current
            // culture.
            if (column.DataType.Name.ToLower() == "datetime")
            {
                string value = row[i].ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    builder.Append(DateTime.Parse(value).ToString("yyyy-MM-dd"));
                }
            }
            else
            {
                // Non-date values are appended via ToString with XML escaping applied.
                builder.Append(System.Security.SecurityElement.Escape(row[i].ToString()));
            }
            builder.Append("</");
            builder.Append(column.Caption);
            builder.Append(">");
        }
        builder.Append("</RowData>");
        return builder.ToString();
    }
}
