/*
 * Maintains EMWordSaveFormatQueue, a queue of record fields configured in EMWordSaveFormatConfig,
 * and stores their content in EMWordSaveFormat. AddQueue and Delete run on a connection and
 * transaction owned by the caller and commit nothing themselves. AddQueue adds one queue row per
 * configured SourceField of the function, and Delete drops all queue rows of a record. ScanQueue
 * lists the pending rows, and GetBuffer reads a field's binary value from the module's own table.
 * SaveForat stores the content and removes the queue row within a transaction of its own.
 */
using System;
using MinoLix.DA;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DataCache;
using System.Data.Common;
using MinoLix.EMData;
using MinoLix.Util.DS;

namespace MinoLix.DAL.WordSaveFormat
{
    public class WordSaveFormatDal:DAOBase
    {

        public void AddQueue(int GNID, string SourceId, int formatType, DbTransaction trans,DbConnection conn)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@GNID", GNID);
            this.ParamList.Add("@SourceId", SourceId);
            this.ParamList.Add("@AddTime", DateTime.Now);
            //如果该功能中没有配置存word的字段退出
            try
            {
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("GNID,SourceField,FormatType", "EMWordSaveFormatConfig", "GNID=@GNID");
                // The config select runs on the caller's connection and inside its transaction, so
                // it sees rows that transaction has already written.
                DbCommand cmm = this.DaoService.GetDbCommand(conn, sql, this.ParamList);
                cmm.Transaction = trans;
                DbDataAdapter adprt = this.DaoService.GetDBDataAdapter();
                adprt.SelectCommand = cmm;
                DataSet ds = new DataSet();
                adprt.Fill(ds);
                // When the GNID has no config rows, the loop adds nothing, so a function without
                // configured fields gets no queue entries.
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMWordSaveFormatQueue", "ID,GNID,SourceId,SourceField,AddTime", "@ID,@GNID,@SourceId,@SourceField,@AddTime");
                        // ParamList is rebuilt for each config row, and each row gets a fresh Guid
                        // as ID. For example, two configured fields give two queue rows with
                        // different IDs and the same GNID and SourceId.
                        this.ParamList.Clear();
                        this.ParamList.Add("@ID", Guid.NewGuid().ToString());
                        this.ParamList.Add("@GNID", GNID);
                        this.ParamList.Add("@SourceId", SourceId);
                        this.ParamList.Add("@AddTime", DateTime.Now);
                        this.ParamList.Add("@SourceField", item["SourceField"]);
                        DbCommand cmd = this.DaoService.GetDbCommand(conn, sql, this.ParamList);
                        cmd.Transaction = trans;
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();

                    }
                }
               
                


               

            }
            catch (Exception e)
            {
                throw e;
            }
        }


        public void Delete(int GNID, string SourceId, DbTransaction trans, DbConnection conn)
        {

            this.ParamList.Clear();
            this.ParamList.Add("@GNID", GNID);
            this.ParamList.Add("@SourceId", SourceId);
            // The command is created with empty text and given its delete text afterwards. It
            // removes every queue row for the GNID and SourceId, whatever its SourceField.
            DbCommand cmd = DaoService.GetDbCommand(conn, "", this.ParamList);
            cmd.Transaction = trans;
            cmd.CommandText = MinoLix.Util.Str.SqlUtil.GetDelsql("EMWordSaveFormatQueue", "GNID=@GNID and SourceID=@SourceID");
            cmd.ExecuteNonQuery(); 


        }

        public void SaveForat(int GNID, string queueID, string SourceId, int formatType, string Content, string sourceField)
        {
            // Opens the shared DbConn only when it is not already open, then begins the
            // transaction that covers all three statements below.
            if (this.DbConn.State != ConnectionState.Open)
            {
                this.DbConn.Open();
            }
            DbTransaction trans = this.DbConn.BeginTransaction();
            this.ParamList.Clear();
            this.ParamList.Add("@GNID", GNID);
            this.ParamList.Add("@SourceId", SourceId);
            this.ParamList.Add("@SaveContent", Content);
            this.ParamList.Add("@SourceField", sourceField);
            this.ParamList.Add("@FormatType", formatType);
            #region 去掉前面也没有意义了这里先删除一次
            try
            {
                // Deleting any earlier saved row for the same GNID, SourceID and SourceField
                // before the insert keeps one saved row per field of a record.
                string Sql = MinoLix.Util.Str.SqlUtil.GetDelsql("EMWordSaveFormat", "GNID=@GNID and SourceID=@SourceID and SourceField=@SourceField");
                DbCommand cmds = this.DaoService.GetDbCommand(this.DbConn, Sql, this.ParamList);
                cmds.Transaction = trans;
                cmds.ExecuteNonQuery();
                Sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMWordSaveFormat", "GNID,SourceId,SourceField,SaveContent,FormatType", "@GNID,@SourceId,@SourceField,@SaveContent,@FormatType");
                // The delete command is reused for the insert by changing only CommandText;
                // ParamList still holds all five values here and is cleared only after the insert
                // has run.
                cmds.CommandText = Sql;
                cmds.ExecuteNonQuery();
                Sql = MinoLix.Util.Str.SqlUtil.GetDelsql("EMWordSaveFormatQueue", "ID=@ID");
                this.ParamList.Clear();
                this.ParamList.Add("@ID", queueID);
                DbCommand cmd = this.DaoService.GetDbCommand(this.DbConn, Sql, this.ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception e)
            {
                // A failure in any step rolls back all three, so the saved content is never
                // replaced without the queue row also being removed; the exception is then passed
                // on.
                trans.Rollback();
                throw e;
            }

            #endregion
        }
        public DataSet ScanQueue()
        {
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMWordSaveFormatQueue");
            // Passes null instead of ParamList, since this select has no condition and no
            // parameters.
            return this.DaoService.GetDBDataSet(sql, null);
        }

        /// <summary>
        /// 取数据库中存的类型为image的数据
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="sourceId"></param>
        /// <param name="sourceField"></param>
        /// <returns></returns>
        public byte[] GetBuffer(int GNID, string sourceId, string sourceField)
       {
           //从缓存中取表名与主键名
           DataCacheFactory dataFactory = new DataCacheFactory();
           // The table and key column come from the cached SysModuleList entry whose FunctionID
           // equals GNID; sourceField is then selected from that table by key.
           SysModuleList sysMdl = dataFactory.EMDataCache.SysModuleList.FindFirst("FunctionID", GNID);
           string tableName = sysMdl.DataTableName;
           string kyName = sysMdl.KeyFieldName;
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql(sourceField, tableName, kyName +"=@SourceId");
            this.ParamList.Clear();
            this.ParamList.Add("@SourceId", sourceId);
            byte[] imageByte = null;
            DbDataReader reader = this.DaoService.GetDBDataReader(CommandType.Text, sql, this.ParamList);
            // Returns null when no row matches or the field is DBNull; otherwise the first column
            // of the first row is cast to byte[], so sourceField must name a binary column or the
            // cast throws.
            if (reader.Read()&&reader[0]!=System.DBNull.Value)
            {

                imageByte = (byte[])reader[0];
            }
            reader.Close();
            return imageByte;
        }

    }
}
