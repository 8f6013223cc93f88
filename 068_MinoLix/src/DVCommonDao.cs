/*
 * Saves, loads and deletes one user's cached master and detail XML in the EMUserTemporaryData
 * table, where each row is keyed by user ID and function code (GNID). Each method clears and
 * refills the ParamList inherited from DAOBase, builds its SQL text with SqlUtil and runs it
 * through DataAccess. Because that list is shared, calls on one instance should not interleave.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using NLog;

public class DVCommonDao:DAOBase
{
    public DVCommonDao()
    {
    }

    public void GetTemporaryDataFromDB(String UserCode, int FunCode, out String MasterDataXml, out String DetailDataXml)
    {
        // Both out values start empty, so the caller gets "" for each when no row matches.
        MasterDataXml = "";
        DetailDataXml = "";
        ParamList.Clear();
        ParamList.Add("@UserID", UserCode);
        ParamList.Add("@GNID", FunCode);
        String TemporarySql = SqlUtil.GetSelSql("*", "EMUserTemporaryData", "UserID=@UserID and GNID=@GNID");
        DataSet ds = DataAccess.GetDBDataSet(CommandType.Text, TemporarySql, ParamList);
        // Only the first returned row is read; any further rows with the same key are ignored.
        if (!DataSetUtil.IsNullOrEmpty(ds) && !DataSetUtil.IsEmptyRows(ds))
        {
            MasterDataXml = ds.Tables[0].Rows[0]["DataCacheMasterDataXml"].ToString();
            DetailDataXml = ds.Tables[0].Rows[0]["DataCacheDetailDataXml"].ToString();
        }
    }

    public void SaveTemporaryDataToDB(String UserCode, int FunCode, String MasterDataXml, String DetailDataXml)
    {
        ParamList.Clear();
        ParamList.Add("@UserID", UserCode);
        ParamList.Add("@GNID", FunCode);
        ParamList.Add("@DataCacheMasterDataXml", MasterDataXml);
        ParamList.Add("@DataCacheDetailDataXml", DetailDataXml);
        // The same four-parameter list serves the count, insert and update, so it is filled once
        // before the branch.
        String TemporaryTestSql = SqlUtil.GetSelSql("Count(*)", "EMUserTemporaryData", "UserID=@UserID and GNID=@GNID");
        int count = Convert.ToInt32(DataAccess.ExecuteScalar(CommandType.Text, TemporaryTestSql, ParamList));
        // A count of zero means no row exists for this key, so a new one is inserted; otherwise
        // the existing row's two XML columns are overwritten.
        if (count == 0)
        {
            string strInsertSql = SqlUtil.GetInsertsql("EMUserTemporaryData", "UserID,GNID,DataCacheMasterDataXml,DataCacheDetailDataXml",
                "@UserID,@GNID,@DataCacheMasterDataXml,@DataCacheDetailDataXml");
            DataAccess.ExecuteNonQuery(CommandType.Text, strInsertSql, ParamList);
        }
        else
        {
            string strUpdateSql = SqlUtil.GetUpdatesql("EMUserTemporaryData", "DataCacheMasterDataXml=@DataCacheMasterDataXml,DataCacheDetailDataXml=@DataCacheDetailDataXml",
                "UserID=@UserID and GNID=@GNID");
            DataAccess.ExecuteNonQuery(CommandType.Text, strUpdateSql, ParamList);
        }
    }

    public void DelTemporaryData(String UserCode, int FunCode)
    {
        try
        {
            ParamList.Clear();
            ParamList.Add("@UserID", UserCode);
            ParamList.Add("@GNID", FunCode);
            String TemporarySql = SqlUtil.GetDelsql("EMUserTemporaryData", "UserID=@UserID and GNID=@GNID");
            DataAccess.ExecuteNonQuery(CommandType.Text,TemporarySql, ParamList);
        }
        catch (Exception ex)
        {           
           LogManager.GetCurrentClassLogger().Debug(ex);
        }
    }

}
