/*
 * Sets the EMSort value of rows in a named table by passing a set clause for EMSort and a
 * key-column condition to SqlUtil.GetUpdatesql, with the sort index and key value as parameters,
 * and returns the count from ExecuteNonQuery.
 */
using System;
using System.Data;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

/// <summary>
/// 表字段排序操作
/// </summary>
public class DataBaseFieldUpdataDAL : DAOBase
{
    public DataBaseFieldUpdataDAL()
    {

    }

    public int DataBaseFieldUpdata(string tableName, int SortIndex, string KeyFieldName, string KeyFieldNameVal)
    {
        int iResult = 0;
        ParamList.Clear();
        // The table and key column names go into the SQL text, not parameters, so if either name
        // fails IsSafeIdentifier the method returns 0 without running SQL.
        if (!IsSafeIdentifier(tableName) || !IsSafeIdentifier(KeyFieldName))
        {
            return iResult;
        }
        try
        {
            string SQL = SqlUtil.GetUpdatesql(tableName, @"EMSort =@EMSort", KeyFieldName + " =@KeyFieldVal");

            ParamList.Add("@EMSort", SortIndex);
            ParamList.Add("@KeyFieldVal", KeyFieldNameVal);

            iResult = DataAccess.ExecuteNonQuery(CommandType.Text, SQL, ParamList);
            
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return iResult;
    }

    private static bool IsSafeIdentifier(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }
        // Accepts only non-empty names made of letters, digits, underscores, dots and square
        // brackets; for example "dbo.[Item_1]" passes and "Item 1" fails on the space.
        foreach (char ch in name)
        {
            if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '.' && ch != '[' && ch != ']')
            {
                return false;
            }
        }
        return true;
    }
}
