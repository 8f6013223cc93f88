/*
 * Reads a named table's rows whose key column equals a value into a DataSet with mapped schema.
 * Failures come back through errMsg rather than as exceptions.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.Common;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using MinoLix.Util.Str;

using XmlValue = System.String;
using MinoLix.Util;

public class DBTableSchema : DAOBase
{
    public DBTableSchema()
    {
    }

    public DataSet GetTableDataSchemaXml(string tableName, string keyField, string keyFieldVal, out string errMsg)
    {
        DataSet dsUISchema = new DataSet();
        if (!IsSafeIdentifier(tableName) || !IsSafeIdentifier(keyField))
        {
            errMsg = "ERROR" + "Invalid table or field name.";
            return dsUISchema;
        }
        string sql = SqlUtil.GetSelSql("*", tableName, keyField + "=@KeyFieldVal");
        // ParamList is inherited shared state, so it is cleared to drop earlier parameters.
        ParamList.Clear();
        ParamList.Add("@KeyFieldVal", keyFieldVal);
        try
        {
            dsUISchema = DataAccess.GetDBDataSetWithSchema(sql, ParamList, SchemaType.Mapped);
            errMsg = "";
        }
        catch(Exception e)
        {
            // The returned DataSet stays the empty one made at the start.
            errMsg = "ERROR" + e.Message.ToString();
            NLog.LogManager.GetCurrentClassLogger().Debug(e);
        }
        return dsUISchema;
    }

    private static bool IsSafeIdentifier(string name)
    {
        // Null and "" pass; otherwise only word characters, dots and brackets, so "dbo.[T]" passes
        // but "a;b" fails.
        return name == null || Regex.IsMatch(name, @"^[\w\.\[\]]*$");
    }

}
