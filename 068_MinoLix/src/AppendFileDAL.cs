/*
 * Data access for attached-file records. It can move a list of records to a new source id inside
 * one transaction, clone every record of an old source and function into new rows under a new
 * source, and read a file list for a source and function from the view. Every method clears and
 * refills the ParamList inherited from DAOBase before it runs SQL, so calls on one instance must
 * not overlap. The two write methods report failure as a false return plus ErrMsg rather than by
 * throwing.
 */
using System;
using System.Data;
using System.Data.Common;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using System.Collections.Generic;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using System.Runtime.CompilerServices;
using MinoLix.Util;

/// <summary>
/// 附加文件 
/// </summary>
public class AppendFileDAL : DAOBase
{
    #region 数据操作
    /// <summary>
    /// 批量修改附加文件来源编号
    /// </summary>
    /// <param name="SourceId">修改为</param>
    /// <param name="KeyFileID">修改编号数组</param>
    /// <param name="ErrMsg">错误信息</param>
    public bool BatchUpdate(string SourceId, List<string> KeyFileID, out string ErrMsg)
    {
        //批量修改 附加文件
        bool ret = false;
        // ErrMsg is an out parameter, so it must be set on every path; on success it stays the
        // empty string.
        ErrMsg = "";
        //使用事务管理
        DbConnection conn = DaoService.GetTransDbConn();
        // Open and BeginTransaction sit outside the try, so an exception from either reaches the
        // caller directly instead of coming back through ErrMsg.
        conn.Open();
        DbTransaction transaction = conn.BeginTransaction();
        try
        {
            //修改附加文件 
            foreach (string supportFieldIDComma in KeyFileID)
            {
                // The UPDATE text is identical on every pass; only the parameter values change. An
                // empty KeyFileID list runs no update, commits an empty transaction and returns
                // true.
                string sqlUpdate = SqlUtil.GetUpdatesql("附加文件表", "来源编号=@SourceID", "编号=@ID");
                // ParamList is shared instance state, so it is cleared on every pass to drop the
                // previous id's values.
                ParamList.Clear();
                ParamList.Add("@SourceID", SourceId);
                ParamList.Add("@ID", supportFieldIDComma);
                using (DbCommand cmdUpdate = this.DaoService.GetDbCommand(conn, sqlUpdate, this.ParamList))
                {
                    // Each command must be enlisted in the transaction, so all updates commit or
                    // roll back together.
                    cmdUpdate.Transaction = transaction;
                    cmdUpdate.ExecuteNonQuery();
                }
            }
            // The commit runs only after every id has been updated. With ids A, B and C, a failure
            // on C rolls back A and B as well, and the method returns false.
            transaction.Commit();
            ret = true;
        }
        catch (Exception ex)
        {
            // On failure the transaction is rolled back and the error goes back through ErrMsg
            // instead of being thrown. The connection is closed in the finally block.
            transaction.Rollback();
            ErrMsg = ex.Message;
        }
        finally
        {
            transaction.Dispose();
            conn.Dispose();
        }
        // ret becomes true only after Commit has succeeded.
        return ret;
    }

    /// <summary>
    /// 批量复制附加文件
    /// </summary>
    /// <param name="SourceId">新数据源编号</param>
    /// <param name="OldSourceId">旧数据源编号</param>
    /// <param name="ZRRCode">责任人</param>
    /// <param name="ErrMsg">错误信息</param>
    /// <param name="fileDS">被复制的附加文件数据集</param>
    public bool BatchCopyFile(int gnid, string SourceId, string OldSourceId, string ZRRCode, out string ErrMsg, out DataSet fileDS)
    {
        // fileDS is created before the try, so the caller gets a DataSet even when the query finds
        // nothing or fails.
        ErrMsg = "";
        //创建被复制附加文件数据集
        fileDS = new DataSet("附加文件表");
        bool ret = false;
        try
        {
            //首选从查询数据库中查找相关数据
            string Sql = "SELECT * FROM 附加文件表 WHERE 来源编号=@来源编号 and 功能编号=@功能编号";
            // The rows to copy are those with the old source id and the given function id.
            ParamList.Clear();
            this.ParamList.Add("@来源编号", OldSourceId);
            this.ParamList.Add("@功能编号", gnid);
            DataSet ds = DaoService.GetDBDataSet(Sql, this.ParamList);
            // When the query returns no rows, nothing is inserted, fileDS stays empty with no
            // table, and the method still returns true.
            if (!DataSetUtil.IsNullOrEmpty(ds) && !DataSetUtil.IsEmptyRows(ds))
            {
                //批量复制需要新复制数据表
                DataTable newTb = ds.Tables[0].Clone();
                //从原数据表中查询对应数据
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The cloned table has the source schema but no rows, so every row is built
                    // fresh here.
                    DataRow newDr = newTb.NewRow();
                    // ItemArray copies all column values first, and the lines below then overwrite
                    // the key fields. A row with 编号 X under OldSourceId becomes a row with a new
                    // GUID under SourceId, with 责任人 and 录入人编号 both set to ZRRCode.
                    newDr.ItemArray = dr.ItemArray;
                    newDr["编号"] = Guid.NewGuid().ToString();
                    newDr["来源编号"] = SourceId;
                    newDr["责任人"] = ZRRCode;
                    newDr["录入人编号"] = ZRRCode;

                    // The two DateTime.Now calls are made separately, so 登记日期 and 修改日期 can differ
                    // by a few ticks.
                    newDr["登记日期"] = DateTime.Now;
                    newDr["修改日期"] = DateTime.Now;
                    //百分百得到新数据源编号对应 与新数据源编号对应附加文件数据集
                    newTb.Rows.Add(newDr);
                }
                //新附加文件数据集
                fileDS.Tables.Add(newTb);
                // The whole of fileDS, holding the one cloned table, is handed to
                // RelationBizDetailDAL for insertion.
                RelationBizDetailDAL dal = new RelationBizDetailDAL();
                //数据集 未修改   || 批量 BLOB 反向持久化数据集数据
                dal.InsertDataSetToDB(fileDS);
            }
            // true covers both outcomes: rows copied, or no rows found to copy.
            ret = true;
        }
        catch (Exception exp)
        {
            // If the insert throws, fileDS already holds the built table even though the method
            // returns false.
            ret = false;
            ErrMsg = exp.Message;
        }
        return ret;
    }
    #endregion

    #region 附加文件列表查询
    /// <summary>
    /// 按新数据源编号查附加文件列表
    /// </summary>
    /// <param name="funCode">功能编号</param>
    /// <param name="sourceID">数据源编号</param>
    /// <param name="filelistds">返回附加文件数据集</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetFilelist(int funCode, string sourceID, out DataSet filelistds)
    {
        // Eight columns are read from the view, filtered by source id and function id.
        string view = SqlUtil.GetSelSql("编号,文件名称,文件作者,文件类别,文件主题,责任人,登记日期,备注", "附加文件视图", "来源编号=@SourceID and 功能编号=@gnid");
        ParamList.Clear();
        ParamList.Add("@SourceID", sourceID);
        ParamList.Add("@gnid", funCode);
        // Nothing here catches exceptions, so any query failure reaches the caller.
        filelistds = DaoService.GetDBDataSetWithSchema(view, ParamList, SchemaType.Mapped);
    }
    #endregion
}
