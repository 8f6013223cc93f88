/*
 * Data access for Word documents stored in binary columns. GetTempWord reads a template row from
 * EMTempImage by GUID. UpdateWord looks up the target table and key column for a module id, writes
 * the bytes into the named column, and on success records a history row in EMWordVersionTable. The
 * inherited ParamList is shared by all statements, so it is cleared before each set of parameters
 * is added.
 */
using MinoLix.DA;
using System;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util.DS;

/// <summary>
/// word数据访问层类
/// </summary>
public class OfficeWordDal : DAOBase
{
    #region 构造函数
    public OfficeWordDal() { }
    #endregion

    #region 公共方法

    /// <summary>
    /// 获取word模板信息
    /// </summary>
    /// <param name="tempID"></param>
    /// <returns></returns>
    public DataSet GetTempWord(string tempID) 
    {
        string sql = SqlUtil.GetSelSql("*", "EMTempImage", "GUID=@GUID");
        ParamList.Clear();
        ParamList.Add("@GUID",tempID);
        return DaoService.GetDBDataSet(sql,ParamList);
    }


    public int UpdateWord(int funId, string sourceID, string userId,byte[] WordByte,string imgFieldname)
    {
        // The column name is placed into the SQL text rather than bound as a parameter. Any name
        // that is not only letters, digits and underscores stops the method before any query runs.
        if (!IsSafeIdentifier(imgFieldname))
        {
            return 0;
        }
        DataSet ds = new SysModuleListDAL().GetSysModuleListData(funId);
        // When the module id has no row in the module list, nothing is written.
        if (!DataSetUtil.IsEmptyRows(ds))
        {
            DataRow dr=ds.Tables[0].Rows[0];
            string tableName = dr["数据表名称"].ToString();
            string keyName = dr["关键字段名称"].ToString();
            string sql=SqlUtil.GetUpdatesql(tableName,imgFieldname+"=@ImgField",keyName+"=@keyname");
            ParamList.Clear();
            ParamList.Add("@ImgField",WordByte);
            ParamList.Add("@keyname",sourceID);
            int rs = DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
            if (rs > 0)
            {
                // History is recorded only when the update touched at least one row.
                AddWordHistoryData(funId, keyName, sourceID, imgFieldname, userId, tableName);
            }
        }
        // Returns 0 on every path, whether or not the update ran.
        return 0;
    }

    //保存历史数据
    private void AddWordHistoryData(int funId,string keyfieldName,string KeyFieldVal, string ImgFieldName, string userId, string tabName)
    {
        // Reads back the value just written, so the history row stores the new content.
        string sql = SqlUtil.GetSelSql(ImgFieldName, tabName, keyfieldName + "=@keyfieldName");
        ParamList.Clear();
        ParamList.Add("@keyfieldName", KeyFieldVal);
        DataSet ds = DaoService.GetDBDataSet(CommandType.Text, sql, ParamList);
        if (!DataSetUtil.IsEmptyRows(ds))
        {
            // A null column value skips the history insert.
            if (ds.Tables[0].Rows[0][0] != DBNull.Value)
            {
                sql = SqlUtil.GetInsertsql("EMWordVersionTable", "GNID,SourceID,UserID,WordFld,wordContent,CreateDate", "@GNID,@SourceID,@UserID,@WordFld,@wordContent,@CreateDate");
                ParamList.Clear();
                ParamList.Add("@GNID", funId);
                ParamList.Add("@SourceID", KeyFieldVal);
                ParamList.Add("@UserID", userId);
                ParamList.Add("@WordFld", ImgFieldName);
                ParamList.Add("@wordContent", ds.Tables[0].Rows[0][0]);
                ParamList.Add("@CreateDate", DateTime.Now);
                DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
            }
        }
    }

    //字段名只允许字母、数字和下划线
    private static bool IsSafeIdentifier(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }
        foreach (char ch in name)
        {
            // char.IsLetterOrDigit also accepts non-Latin letters such as Chinese characters, so
            // names like the Chinese column names used elsewhere in this code pass.
            if (!char.IsLetterOrDigit(ch) && ch != '_')
            {
                return false;
            }
        }
        return true;
    }
    #endregion
}
