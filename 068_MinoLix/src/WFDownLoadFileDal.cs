/*
 * Reads one binary column from a single row selected by a key value, through the DAOBase members
 * ParamList, DaoService and DbConn. Table and column names are bracket-quoted, and the key is
 * passed as a parameter. The result is null when the key is empty or when any error occurs; errors
 * are logged.
 */
using System;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using System.Data.SqlClient;
using MinoLix.DA;

public class WFDownLoadFileDal : MinoLix.DA.DAOBase
{
    /// <summary>  
    /// 获得系统模块列表DataSet  
    /// </summary>  
    /// <returns>定义好功能编号的DataSet</returns>  
    private  DataSet GetSysModuleListData(int funId)
    {
        // ParamList is shared by the instance, so it is cleared to drop parameters left by an
        // earlier query.
        ParamList.Clear();
        ParamList.Add("@funId", funId);
        return base.DaoService.GetDBDataSet(SqlUtil.GetSelSql("数据表名称,关键字段名称", "sysmoduleList", "功能编号=@funId"), ParamList);
    }

    public byte[] DownFileOutSream(string keyFieldName, string keyfieldValue, string strImageFieldName, string tableName)
    {
        byte[] fileStream = null ;
        
        if (!string.IsNullOrEmpty(keyfieldValue))
        {
            try
            {
                string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql(QuoteName(strImageFieldName), QuoteName(tableName), QuoteName(keyFieldName) + "=@keyfieldValue");
                ParamList.Clear();
                ParamList.Add("@keyfieldValue", keyfieldValue);
                using (SqlDataReader readData = (SqlDataReader)DaoService.GetDBDataReader(System.Data.CommandType.Text, strSql, ParamList))
                {
                    // The result of Read is not checked. When no row matches, the indexer throws,
                    // the error is logged and null is returned.
                    readData.Read();
                    fileStream = (byte[])readData[strImageFieldName];
                }
            }
            catch(Exception e)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(e);
            }
            finally
            {
                // Closing the connection also closes the reader.
                DbConn.Close();
            }
        }
        return fileStream;
    }

    /// <summary>
    /// Quotes each dot-separated part on its own, so "dbo.Files" becomes "[dbo].[Files]".
    /// QuoteIdentifier also doubles any "]" inside a part.
    /// </summary>
    private static string QuoteName(string name)
    {
        SqlCommandBuilder builder = new SqlCommandBuilder();
        string[] parts = name.Split('.');
        for (int i = 0; i < parts.Length; i++)
        {
            parts[i] = builder.QuoteIdentifier(parts[i]);
        }
        return string.Join(".", parts);
    }
}
