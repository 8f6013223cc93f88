/*
 * Stores and reads bookmark templates, the bookmark rows and associate-function settings that
 * belong to them, the template a source record has chosen, and the Word content saved for such
 * records. AddTemplate and EditTemplate write the template row first. On the same connection and
 * transaction, UpdateAssociateConfig and then UpdateBookMark replace the child rows, so all of
 * them commit or roll back together. Each method clears the shared ParamList before filling it, so
 * two operations on the same instance must never overlap. updateImgField copies the current Word
 * content into a history table before it overwrites it, and it builds a file name from configured
 * view columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web;

using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;


/// <summary>
/// Table and column names come from code or from configuration rows, and values are always passed
/// as ParamList parameters. Most public methods catch exceptions, return false and put the full
/// exception text in errMsg.
/// </summary>
public class BMTemplateDAL : DAOBase
{
    #region 模板导入保存

    /// <summary>
    /// The template's binary Content is not a parameter here. It is copied by INSERT…SELECT from
    /// EMTempImage.ImageField for the staging row whose GUID equals tempGUID, so the affected-row
    /// count is the only sign that such a staging row existed.
    /// </summary>
    public bool AddTemplate(EMBookmarkTemplate template,string tempGUID ,out string errMsg)
    {
        errMsg = "";
        bool revalue = true;
        string sql = @"insert into EMBookmarkTemplate(TemplateID,TemplateName,TemplateType,MainGNID,SubGNID,OpenFlag,AuditFlag,
CreateTime,UserID,Remark,Content,AllowUseDetpCode,AbandonFlag) select @TemplateID,@TemplateName,@TemplateType,@MainGNID,@SubGNID,@OpenFlag,@AuditFlag,@CreateTime,@UserID,@Remark,
ImageField,@DeptCodeList,@AbandonFlag from EMTempImage where GUID=@GUID";
        ParamList.Clear();
       
        // A new TemplateID is assigned on the caller's object before anything else. The bind below
        // and both helper methods read it to find and write the child rows, and the caller gets
        // the new ID back through the same object.
        template.TemplateID = Guid.NewGuid().ToString();
        ParamList.Add("@TemplateID", template.TemplateID);
        ParamList.Add("@TemplateName", template.TemplateName);
        ParamList.Add("@TemplateType", template.TemplateType);
        ParamList.Add("@MainGNID", template.MainGNID);
        // The SubGNID array is stored as one comma-joined string, so {"12","15"} becomes "12,15",
        // and GetTemplate splits it back. This runs before the try block, so a null array makes
        // string.Join throw straight to the caller.
        ParamList.Add("@SubGNID", string.Join(",", template.SubGNID));
        ParamList.Add("@OpenFlag", template.OpenFlag);
        ParamList.Add("@AuditFlag", template.AuditFlag);
        ParamList.Add("@CreateTime", template.CreateTime);
        ParamList.Add("@UserID",template.UserID);
        ParamList.Add("@Remark", template.Remark);
        ParamList.Add("@GUID", tempGUID);
        ParamList.Add("@DeptCodeList", template.DeptCodeList);
        // New templates always start with AbandonFlag false. ChangeTemplateState is the method
        // that changes it later.
        ParamList.Add("@AbandonFlag", false);
        
        // A private connection and transaction are opened here, not the shared DbConn. Everything
        // the helpers write joins this one transaction.
        DbConnection conn = DaoService.GetDbConn();
        conn.Open();
        DbTransaction trans = conn.BeginTransaction();
        try
        {
            DbCommand cmd = DaoService.GetDbCommand(conn, sql, ParamList);
            cmd.Transaction = trans;
            int affRow = cmd.ExecuteNonQuery();
            // Zero affected rows means no staging row matched tempGUID. The helpers are skipped
            // and the commit that follows has nothing to write.
            if (affRow <= 0)
            {
                revalue = false;
                errMsg = "没有添加成功！可以尝试一下重新导入或设计模板";
            }
            else
            {
                // Both helpers clear ParamList. That is harmless only because the insert has
                // already run. If either helper throws, the catch rolls back the template row as
                // well.
                UpdateAssociateConfig(conn, trans, template);
                UpdateBookMark(conn, trans, template);
            }
            trans.Commit();
        }
        catch (Exception ex)
        {
            trans.Rollback();
            // errMsg gets the whole exception text, including the stack trace, and not just the
            // message.
            errMsg = ex.ToString();
            revalue = false;
        }
        finally
        {
            conn.Close();
        }

        return revalue;
    }
    
    #endregion

    #region 模板保存
    /// <summary>
    /// Replaces the associate configuration of a template. It loads the current rows, marks all of
    /// them deleted, appends one new row per entry in AssociateXml, and sends all deletes and
    /// inserts in a single adapter Update on the caller's transaction.
    /// </summary>
    private void UpdateAssociateConfig(DbConnection conn, DbTransaction trans, EMBookmarkTemplate template)
    {
        string sql = SqlUtil.GetSelSql("RowId,TemplateID,MainGNID,AssociateGNID,AssociateType", "EMBMTemplateFunCfg", "TemplateID=@TemplateID");
        ParamList.Clear();
        ParamList.Add("@TemplateID", template.TemplateID);
        DbCommand cmd = DaoService.GetDbCommand(conn, sql, ParamList);
        cmd.Transaction = trans;
        DbDataAdapter da = DaoService.GetDBDataAdapter();
        // The command builder derives its INSERT and DELETE statements from the SELECT set on the
        // adapter, so the selected column list decides what the generated commands can write.
        DbCommandBuilder db = DaoService.GetDBCommandBuilder(da);
        da.SelectCommand = cmd;
        try
        {
            DataSet ds = new DataSet();
            // Fill creates Tables[0] even when no rows match, so the loops below work on a
            // template with no existing configuration.
            da.Fill(ds);
            //删掉原来的配置
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                    // Rows that Fill has just loaded are Unchanged. Delete only marks them Deleted
                    // and leaves them in the collection, so the enumeration is not broken.
                    dr.Delete();
            }
            //增加配置
            DataSet dsAssociate = DSXmlConvertor.GetDSFromXml(template.AssociateXml);
            // If AssociateXml yields no rows, only the deletions are applied and the template ends
            // up with no associate configuration.
            if (!DataSetUtil.IsEmptyRows(dsAssociate))
            {
                foreach (DataRow dr in dsAssociate.Tables[0].Rows)
                {
                    DataRow dr1 = ds.Tables[0].NewRow();
                    // Only AssociateGNID and AssociateType come from the XML. TemplateID and
                    // MainGNID are taken from the template, so a changed MainGNID reaches every
                    // configuration row.
                    dr1["AssociateGNID"] = dr["AssociateGNID"];
                    dr1["AssociateType"] = dr["AssociateType"];
                    dr1["TemplateID"] = template.TemplateID;
                    dr1["MainGNID"] = template.MainGNID;
                    ds.Tables[0].Rows.Add(dr1);
                }
            }
            // The commands are generated after the rows are staged, and each one is bound to the
            // caller's transaction so it rolls back with the template row. No UpdateCommand is
            // needed because no row is changed in place.
            da.InsertCommand = db.GetInsertCommand();
            da.InsertCommand.Transaction = trans;
            da.DeleteCommand = db.GetDeleteCommand();
            da.DeleteCommand.Transaction = trans;
            da.Update(ds);
        }
        catch (Exception ex)
        {
            // The exception is rethrown so the caller's catch performs the rollback.
            throw ex;
        }

    }

    /// <summary>
    /// Uses the same replace pattern for bookmarks, loaded in EMSort order. Every save gives every
    /// bookmark a new BMID, so BMIDs read before a save no longer match after it.
    /// </summary>
    private void UpdateBookMark(DbConnection conn, DbTransaction trans, EMBookmarkTemplate template)
    {
        string sql = SqlUtil.GetSelSql("*", "EMBookMark", "TemplateID=@TemplateID","EMSort");
        ParamList.Clear();
        ParamList.Add("@TemplateID", template.TemplateID);
        DbCommand cmd = DaoService.GetDbCommand(conn, sql, ParamList);
        cmd.Transaction = trans;
        DbDataAdapter da = DaoService.GetDBDataAdapter();
        DbCommandBuilder db = DaoService.GetDBCommandBuilder(da);
        da.SelectCommand = cmd;
        try
        {
            DataSet ds = new DataSet();
            da.Fill(ds);
            DataSet dsBookMark = DSXmlConvertor.GetDSFromXml(template.BookMarkXml);
            //删掉原来的配置
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                    dr.Delete();
            }
            //增加书签
            if (!DataSetUtil.IsEmptyRows(dsBookMark))
            {
                // Sort numbers are assigned again from 0 in XML row order. Three XML rows
                // therefore get EMSort 0, 1 and 2, whatever sort values they had before.
                int sort = 0;
                foreach (DataRow dr in dsBookMark.Tables[0].Rows)
                {
                    DataRow dr1 = ds.Tables[0].NewRow();
                    dr1["BMID"] = Guid.NewGuid().ToString();
                    dr1["TemplateID"] = template.TemplateID;
                    dr1["BMName"] =  dr["BMName"];
                    dr1["BMType"] = dr["BMType"];
                    // The XML column GNID is stored under the column name ViewGNID. All other
                    // columns keep their names.
                    dr1["ViewGNID"] = dr["GNID"];
                    dr1["ViewName"] = dr["ViewName"];
                    dr1["FieldName"] = dr["FieldName"];
                    dr1["FieldType"] = dr["FieldType"];
                    dr1["FormatType"] = dr["FormatType"];
                    dr1["Expression"] = dr["Expression"];
                    dr1["FieldMapXml"] = dr["FieldMapXml"];
                    dr1["EMSort"] = sort;
                    dr1["EMBKDescription"] = dr["EMBKDescription"];
                    ds.Tables[0].Rows.Add(dr1);
                    sort++;
                }
            }
            da.InsertCommand = db.GetInsertCommand();
            da.InsertCommand.Transaction = trans;
            da.DeleteCommand = db.GetDeleteCommand();
            da.DeleteCommand.Transaction = trans;
            da.Update(ds);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    #endregion

    #region 旧方式保存
    /// <summary>
    /// This overload inserts Content directly from the template object, without a transaction and
    /// without writing child rows. It does not set TemplateID, DeptCodeList or AbandonFlag, so
    /// those columns keep whatever the database fills in.
    /// </summary>
    public bool AddTemplate(EMBookmarkTemplate template,out string errMsg)
    {
        errMsg = "";
        bool revalue = true;
        
        string sql = SqlUtil.GetInsertsql("EMBookmarkTemplate", "TemplateName,TemplateType,MainGNID,SubGNID,OpenFlag,AuditFlag,CreateTime,UserID,Remark,Content", "@TemplateName,@TemplateType,@MainGNID,@SubGNID,@OpenFlag,@AuditFlag,@CreateTime,@UserID,@Remark,@Content");

        ParamList.Clear();
        ParamList.Add("@TemplateName", template.TemplateName);
        ParamList.Add("@TemplateType", template.TemplateType);
        ParamList.Add("@MainGNID", template.MainGNID);
        ParamList.Add("@SubGNID", string.Join(",", template.SubGNID));
        ParamList.Add("@OpenFlag", template.OpenFlag);
        ParamList.Add("@AuditFlag", template.AuditFlag);
        ParamList.Add("@CreateTime", template.CreateTime);
        ParamList.Add("@UserID",template.UserID);
        ParamList.Add("@Remark", template.Remark);
        ParamList.Add("@Content", template.Content);
        try
        {
            // It reports success whenever no exception occurs, whatever the affected-row count is.
            DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            revalue = false;
        }
        return revalue;
    }
    #endregion

    /// <summary>
    /// The row to update is chosen by tempGUID, but the helpers rewrite the child rows for
    /// template.TemplateID. A caller must make the two equal, or the header and the children of
    /// different templates change.
    /// </summary>
    public bool EditTemplate(EMBookmarkTemplate template,string tempGUID, out string errMsg)
    {
        errMsg = "";
        bool revalue = true;
        string sql = SqlUtil.GetUpdatesql("EMBookmarkTemplate", "AllowUseDetpCode=@DeptCodeList,TemplateName=@TemplateName,TemplateType=@TemplateType,MainGNID=@MainGNID,SubGNID=@SubGNID,OpenFlag=@OpenFlag,AuditFlag=@AuditFlag,CreateTime=@CreateTime,UserID=@UserID,Remark=@Remark,Content=@Content", "TemplateID=@TemplateID");
        ParamList.Clear();
        ParamList.Add("@TemplateID", tempGUID);
        ParamList.Add("@TemplateName", template.TemplateName);
        ParamList.Add("@TemplateType", template.TemplateType);
        ParamList.Add("@MainGNID", template.MainGNID);
        // Editing always clears SubGNID. GetTemplate then reads it as "", and splitting "" gives
        // an array with one empty string.
        ParamList.Add("@SubGNID", DBNull.Value);
        ParamList.Add("@OpenFlag", template.OpenFlag);
        ParamList.Add("@AuditFlag", template.AuditFlag);
        ParamList.Add("@CreateTime", template.CreateTime);
        ParamList.Add("@UserID", template.UserID);
        ParamList.Add("@Remark", template.Remark);
        ParamList.Add("@Content", template.Content);
        ParamList.Add("@DeptCodeList", template.DeptCodeList);
        DbConnection conn = DaoService.GetDbConn();
        conn.Open();
        DbTransaction trans = conn.BeginTransaction();
        try
         {
             DbCommand cmd = DaoService.GetDbCommand(conn, sql, ParamList);
             cmd.Transaction = trans;
             int affRow = cmd.ExecuteNonQuery();
             // Zero rows means no template has that ID. The child rows are left as they are and
             // the method returns false.
             if (affRow <= 0)
             {
                 revalue = false;
                 errMsg = "没有修改成功！可以尝试一下重新导入或设计模板";
             }
             else
             {
                 UpdateAssociateConfig(conn, trans, template);
                 UpdateBookMark(conn, trans, template);
             }
             trans.Commit();
         }
         catch (Exception ex)
         {
             trans.Rollback();
             errMsg = ex.ToString();
             revalue = false;
         }
         finally
         {
             conn.Close();
         }
         return revalue;
    }

    /// <summary>
    /// Works on the shared DbConn and refuses to delete a template that any EMBMTemplateChosen row
    /// still references. Otherwise it deletes the template row, its bookmarks and its associate
    /// configuration in one transaction.
    /// </summary>
    public bool DelTemplate(string TemplateGUID, out string errMsg)
    {
        errMsg = "";
        bool revalue = true;
        DbConn.Open();
        DbTransaction trans = DbConn.BeginTransaction();
        try
        {
            ParamList.Clear();
            ParamList.Add("@TemplateID", TemplateGUID);
            string sql = SqlUtil.GetSelSql("count(*)", "EMBMTemplateChosen", "TemplateID=@TemplateID");
            DbCommand cmd = DaoService.GetDbCommand(DbConn, sql, ParamList);
            cmd.Transaction = trans;

            // The direct cast requires the provider to return an Int32 for count(*). Any other
            // boxed type throws InvalidCastException, which ends up in errMsg.
            int count = (int)cmd.ExecuteScalar();
            if (count > 0)
            {
                // In this branch nothing is written and Commit is not called. The finally block
                // still closes the connection.
                revalue = false;
                errMsg = "该模板正在使用中，不能删除。";
            }
            else
            {
                // The same ParamList, holding only @TemplateID, serves all three delete
                // statements.
                sql = SqlUtil.GetDelsql("EMBookmarkTemplate", "TemplateID=@TemplateID");
                cmd = DaoService.GetDbCommand(DbConn, sql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();
                cmd = DaoService.GetDbCommand(DbConn, SqlUtil.GetDelsql("EMBookMark", "TemplateID=@TemplateID"), ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();
                cmd = DaoService.GetDbCommand(DbConn, SqlUtil.GetDelsql("EMBMTemplateFunCfg", "TemplateID=@TemplateID"), ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();
                trans.Commit();
            }
        }
        catch (Exception ex)
        {
            trans.Rollback();
            errMsg = ex.ToString();
            revalue = false;
        }
        finally
        {
            DbConn.Close();
        }
        return revalue;
    }

    public bool GetAssociateConfig(int GNID,string language,out DataSet ds, out string errMsg)
    {
        errMsg = "";
        bool revalue = true;
        ds = null;
        try
        {
            ParamList.Clear();
            // The language value names the column that holds the localized name. It is wrapped in
            // brackets, and every ] is doubled so the value stays a single identifier: "en]x"
            // becomes "[en]]x]", and null becomes "[]".
            string languageColumn = "[" + (language ?? "").Replace("]", "]]") + "]";
            // The two tables are joined by the condition 关联功能编号=功能编号 in the WHERE clause. Only
            // rows with 主页面模式 2 and 关联操作 0 are returned.
            string sql=SqlUtil.GetSelSql("编号,主功能编号,关联功能编号,"+languageColumn+" as '关联功能名称',关联模式,关联字段名称,主功能关联字段名称,"
                +"主页面模式,关联操作,序号","SysModuleList,SysModuleAssociateConfig","关联功能编号=功能编号 and 主功能编号=@MainFunCode and 主页面模式="
                +"2 and 关联操作=0","关联操作,主页面模式,序号");
            ParamList.Add("@MainFunCode", GNID);
            ds = DaoService.GetDBDataSet(sql, ParamList);
        
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            revalue = false;
        }
        return revalue;
    
    }

    /// <summary>
    /// Rebuilds a template object from its row and returns it through obj together with its
    /// associate and bookmark DataSets. If no row exists, Rows[0] throws; the method then returns
    /// false and obj stays null.
    /// </summary>
    public bool GetTemplate(string templateID,out DataSet associateDs,out DataSet bmMarkDs,out string errMsg,out object obj)
    { 
        errMsg="";
        bool revalue=true;
        associateDs = null;
        bmMarkDs = null;
        obj = null;
        string sql = SqlUtil.GetSelSql("*", "EMBookmarkTemplate", "TemplateID=@TemplateID");
        ParamList.Clear();
        ParamList.Add("@TemplateID",templateID);
        try
        {
            DataRow dr=DaoService.GetDBDataSet(sql, ParamList).Tables[0].Rows[0];
            EMBookmarkTemplate template = new EMBookmarkTemplate();
            template.TemplateName = dr["TemplateName"].ToString();
            template.MainGNID = int.Parse(dr["MainGNID"].ToString());
            // Columns are turned into strings and parsed back. A bit column prints as "True" or
            // "False", which bool.Parse accepts.
            template.AuditFlag =bool.Parse( dr["AuditFlag"].ToString());
            // The cast throws if Content is DBNull, so a template row without content makes the
            // whole call fail.
            template.Content = (byte[])dr["Content"];
            template.CreateTime = DateTime.Parse(dr["CreateTime"].ToString());
            template.OpenFlag = bool.Parse(dr["OpenFlag"].ToString());
            template.Remark = dr["Remark"].ToString();
            // Splitting reverses the join done on insert, so "12,15" gives {"12","15"}.
            template.SubGNID =dr["SubGNID"].ToString().Split(new char[]{','});
            template.TemplateID = templateID;
            template.TemplateType = dr["TemplateType"].ToString();
            template.UserID = dr["UserID"].ToString();
            template.DeptCodeList = dr["AllowUseDetpCode"].ToString();
            // Both loaders clear ParamList. This is fine because the template query has already
            // run.
            associateDs = GetTemplateAssociateDs(templateID);
            bmMarkDs=GetTemplateMarkDs(templateID);
            obj = template;
            
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            revalue = false;
        }
        return revalue;
    
    }

    public DataSet GetTemplateAssociateDs(string TemplateID)
    {
        DataSet ds = null;
        ParamList.Clear();
        ParamList.Add("@TemplateID", TemplateID);
        string sql = SqlUtil.GetSelSql("*", "EMViewForBookMarkFunCFG", "TemplateID=@TemplateID");
        ds = DaoService.GetDBDataSet(sql, ParamList);
        return ds;
    }
    /// <summary>
    /// Returns only bookmarks of type 4, in EMSort order.
    /// </summary>
    public DataSet GetFreeBookMark(string TemplateID)
    {
        DataSet ds = null;
        ParamList.Clear();
        ParamList.Add("@TemplateID", TemplateID);
        string sql = SqlUtil.GetSelSql("*", "EMBookMark", "TemplateID=@TemplateID and BMType=4","EMSort");
        ds = DaoService.GetDBDataSet(sql, ParamList);
        return ds;
    }

    /// <summary>
    /// Returns every bookmark of the template in EMSort order. This is the same query as
    /// GetTemplateMarkDs.
    /// </summary>
    public DataSet GetFreeBookMarkData(string TemplateID)
    {
        DataSet ds = null;
        ParamList.Clear();
        ParamList.Add("@TemplateID", TemplateID);
        string sql = SqlUtil.GetSelSql("*", "EMBookMark", "TemplateID=@TemplateID", "EMSort");
        ds = DaoService.GetDBDataSet(sql, ParamList);
        return ds;
    }
    
    //更新书签排序号
    public int UpdateBookSort(string keyID,int EMSort)
    {
        ParamList.Clear();
        ParamList.Add("@BMID",keyID);
        ParamList.Add("@EMSort",EMSort);
        string sql=SqlUtil.GetUpdatesql("EMBookMark","EMSort=@EMSort","BMID=@BMID");
        // Returns the affected-row count. A BMID read before the latest save matches nothing and
        // gives 0.
        return DaoService.ExecuteNonQuery(CommandType.Text,sql,ParamList);
    }
    
    public DataSet GetTemplateMarkDs(string TemplateID)
    {
        DataSet ds = null;
        ParamList.Clear();
        ParamList.Add("@TemplateID", TemplateID);
        string sql = SqlUtil.GetSelSql("*", "EMBookMark", "TemplateID=@TemplateID","EMSort");
        ds = DaoService.GetDBDataSet(sql, ParamList);
        return ds;
    }

    /// <summary>
    /// Looks up the module's table, key column and view through SysModuleListDAL. It writes the
    /// Word bytes into column ImgFieldName of the record whose key equals KeyFieldVal, and the
    /// document name into the column named by FormInputUIControl.LinkBinaryField. It returns false
    /// without writing when the module has no configuration.
    /// </summary>
    public bool updateImgField(int funId, string KeyFieldVal, string ImgFieldName, byte[] butteList, string userID, string DocName, bool updataSignState)
    {
        bool revalue = false;
        SysModuleListDAL dal=new SysModuleListDAL();
        DataSet dsConfig = dal.GetSysModuleListData(funId);
        if (!DataSetUtil.IsEmptyRows(dsConfig))
        {
            DataRow row = dsConfig.Tables[0].Rows[0];
            string m_DocName = DocName;
            // Only an empty string makes a name be generated. A null DocName is not equal to ""
            // and is written as given.
            if (m_DocName == "")
            {
                m_DocName = CreateFileName(funId, row["关键字段名称"].ToString(), KeyFieldVal, ImgFieldName, row["数据视图名称"].ToString()) + ".doc";
            }
            //备份原有的word文档
            AddWordHistoryData(funId, row["关键字段名称"].ToString(), KeyFieldVal, ImgFieldName, userID,row["数据表名称"].ToString());
            // The backup above runs before this update, so the history captures the content about
            // to be overwritten.
            string sql;
            ParamList.Clear();
            ParamList.Add("@gnid",funId);
            ParamList.Add("@FieldName", ImgFieldName);
            // This lookup is outside any try block. If no FormInputUIControl row exists for the
            // module and field, Rows[0] throws to the caller after the history row has already
            // been written.
            DataSet ds = DaoService.GetDBDataSet(CommandType.Text, SqlUtil.GetSelSql("*", "FormInputUIControl", "EMGNID=@gnid and EMFieldName=@FieldName"), ParamList);
            // Only column names are placed into the SQL; the values stay parameters. With
            // ImgFieldName "Doc" and LinkBinaryField "DocName", the SET part is
            // "Doc=@butteList,DocName=@DocName".
            sql = SqlUtil.GetUpdatesql(row["数据表名称"].ToString(), ImgFieldName + "=@butteList,"+ds.Tables[0].Rows[0]["LinkBinaryField"].ToString()+"=@DocName", row["关键字段名称"].ToString() + "=@FieldVal");
            ParamList.Clear();
            ParamList.Add("@butteList", butteList);
            ParamList.Add("@FieldVal", KeyFieldVal);
            ParamList.Add("@DocName", m_DocName);
            if (DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0)
            {
                revalue = true;
            }
            // Marking the chosen-template row as signed on its own also makes the method return
            // true, even when the content update matched no row.
            if (updataSignState)
            {
                sql = SqlUtil.GetUpdatesql("EMBMTemplateChosen", "IsSigned=@IsSigned", "GNID=@GNID and SourceID=@SourceID");
                ParamList.Clear();
                ParamList.Add("@IsSigned", "1");
                ParamList.Add("@GNID", funId);
                ParamList.Add("@SourceID", KeyFieldVal);
                if (DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0)
                {
                    revalue = true;
                }
            }

        }
        return revalue;
    }

    /// <summary>
    /// Copies the current content of the field into EMWordVersionTable. It does so only when the
    /// record exists and the field is not DBNull, so the first save of a record creates no history
    /// row.
    /// </summary>
    private void AddWordHistoryData(int funId, string keyfieldName, string KeyFieldVal, string ImgFieldName, string userId,string tabName)
    {
        DataSet ds;
        string sql = SqlUtil.GetSelSql(ImgFieldName, tabName, keyfieldName + "=@keyfieldName");
        ParamList.Clear();
        ParamList.Add("@keyfieldName", KeyFieldVal);
        ds = DaoService.GetDBDataSet(CommandType.Text, sql, ParamList);
        if (!DataSetUtil.IsEmptyRows(ds))
        {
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

    /// <summary>
    /// Builds a document name from the view columns listed in FieldsForFileName for this field. It
    /// reads them from the module's Word-template configuration XML and joins their values with
    /// "_".
    /// </summary>
    private string CreateFileName(int funId,string KeyFiledName,string KeyFieldVal,string ImgFieldName,string viewName)
    {
        string skValue = "", xmlData, configGUID;
        if (new MinoLix.DataVindicationServer.EMDataVindicatorSer().GetEMModuleWordTemplateConfigData(funId, out xmlData, out configGUID))
        {
            if (!string.IsNullOrEmpty(xmlData))
            {
                DataSet ds = DSXmlConvertor.GetDSFromXml(xmlData);
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    DataRow[] cfgRows = ds.Tables[0].Select("FieldName='" + ImgFieldName + "'");
                    // Only the first configuration row whose FieldName matches is used. No match
                    // gives an empty list, and the GUID fallback below is used.
                    string fileFieldName = cfgRows.Length > 0 ? cfgRows[0]["FieldsForFileName"].ToString() : "";
                    if (fileFieldName.Length > 0)
                    {
                        string sql = SqlUtil.GetSelSql(fileFieldName, viewName, KeyFiledName + "=@KeyFieldVal");
                        ParamList.Clear();
                        ParamList.Add("@KeyFieldVal", KeyFieldVal);
                        DataSet dsKeyValue = DaoService.GetDBDataSet(CommandType.Text, sql, ParamList);
                        if (!DataSetUtil.IsEmptyRows(dsKeyValue))
                        {
                            foreach (string subField in fileFieldName.Split(','))
                            {
                                // Listed columns that the view did not return are skipped without
                                // an error.
                                if (dsKeyValue.Tables[0].Columns.Contains(subField))
                                {
                                    skValue = skValue + dsKeyValue.Tables[0].Rows[0][subField].ToString() + "_";
                                }
                            }
                        }

                    }
                }

            }
        }
        // With FieldsForFileName "Code,Name" and values "A01" and "Contract", the text is
        // "A01_Contract_", and the last underscore is removed to give "A01_Contract". The text
        // "_", from one empty value, has its underscore at index 0 and so falls back to a GUID.
        if (skValue.LastIndexOf('_') > 0)
        {
            skValue = skValue.Remove(skValue.LastIndexOf('_'), 1);
        }
        else
        {
            skValue = System.Guid.NewGuid().ToString();
        }
        return skValue;
    }

    #region 关于模板选择的方法。

    /// <summary>
    /// Keeps one chosen-template row per (SourceID, GNID). The old row is deleted and a new one is
    /// inserted by two separate calls outside a transaction. Deleting the old row also discards the
    /// FreeBookMarkXml and IsSigned values stored on it.
    /// </summary>
    public bool ChooseTemplate(string templateID,int GNID,string SourceID, out string errMsg)
    {
        errMsg = "";
        bool revalue = true;
        try
        {
            string sqlDel = SqlUtil.GetDelsql("EMBMTemplateChosen", "SourceID = @SourceID and GNID=@GNID");
            string sql = SqlUtil.GetInsertsql("EMBMTemplateChosen", "RowId,TemplateID,GNID,SourceID", "@RowID,@TemplateID,@GNID,@SourceID");
            ParamList.Clear();
            ParamList.Add("@RowID", Guid.NewGuid().ToString());
            ParamList.Add("@TemplateID", templateID);
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@SourceID", SourceID);
            //导入一般会更换模板，所以删除原来的模板
            DaoService.ExecuteNonQuery(CommandType.Text, sqlDel, ParamList);
            DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            revalue = false;
        }
        return revalue;

    }

    /// <summary>
    /// Returns the number of bookmark rows that match both the template and the bookmark name.
    /// </summary>
    public int DeleteBookMarkData(string templateId, string BmName)
    {
        string sql = SqlUtil.GetDelsql("EMBookMark", "TemplateID  = @TemplateID  and BMName=@BMName");
        ParamList.Clear();
        ParamList.Add("@BMName", BmName);
        ParamList.Add("@TemplateID ", templateId);
        return DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
    
    }
    /// <summary>
    /// Stores the free-bookmark XML on the row that ChooseTemplate created. It returns true even
    /// when no row matched, because the affected-row count is ignored.
    /// </summary>
    public bool SaveFreeBookMark(string templateID,int GNID,string SourceID,string dataXml, out string errMsg)
    {
        errMsg = "";
        bool revalue = true;
        try
        {

            string sql = SqlUtil.GetUpdatesql("EMBMTemplateChosen", "FreeBookMarkXml=@DataXml", "TemplateId=@TemplateID and GNID=@GNID and SourceID=@SourceID");
            ParamList.Clear();
            ParamList.Add("@DataXml", dataXml);
            ParamList.Add("@TemplateID", templateID);
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@SourceID", SourceID);
            DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            revalue = false;
        }
        return revalue;
    }

    /// <summary>
    /// Returns the chosen-template row, including FreeBookMarkXml, for the given template, module
    /// and record.
    /// </summary>
    public DataSet GetFreeBookMarkData(string templateID, int GNID, string SourceID)
    {
        DataSet ds = null;
        string sql = SqlUtil.GetSelSql("*", "EMBMTemplateChosen", "TemplateId=@TemplateID and GNID=@GNID and SourceID=@SourceID");
        ParamList.Clear();
        ParamList.Add("@TemplateID", templateID);
        ParamList.Add("@GNID", GNID);
        ParamList.Add("@SourceID", SourceID);
        ds = DaoService.GetDBDataSet(CommandType.Text, sql, ParamList);
        return ds;

    }

    /// <summary>
    /// Adds a history snapshot with a new RowID and a local-time logDate. It returns true only when
    /// a row was actually inserted.
    /// </summary>
    public bool AddBMHistory(string templateID, int GNID, string SourceID, string dataXml, out string errMsg)
    {
        errMsg = "";
        bool revalue = false;
        try
        {
            string sql = SqlUtil.GetInsertsql("EMBMTemplateHistoryFreeBook", "RowID,TemplateID,GNID,SourceID,FreeBookMarkXml,logDate", "@RowID,@TemplateID,@GNID,@SourceID,@FreeBookMarkXml,@logDate");
            ParamList.Clear();
            ParamList.Add("@FreeBookMarkXml", dataXml);
            ParamList.Add("@TemplateID", templateID);
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@SourceID", SourceID);
            ParamList.Add("@RowID", Guid.NewGuid().ToString());
            ParamList.Add("@logDate", DateTime.Now);
            int i;
            i = DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
            if (i > 0)
                revalue = true;
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            revalue = false;
        }
        return revalue;
    }

    public DataSet GetBMHistoryData(string templateID, int GNID, string SourceID)
    {
        // Sorted by logDate ascending, so the oldest snapshot comes first.
        string sql = SqlUtil.GetSelSql("*", "EMBMTemplateHistoryFreeBook", "TemplateId=@TemplateID and GNID=@GNID and SourceID=@SourceID", "logDate");
        ParamList.Clear();
        ParamList.Add("@TemplateID", templateID);
        ParamList.Add("@GNID", GNID);
        ParamList.Add("@SourceID", SourceID);
        return DaoService.GetDBDataSet(sql, ParamList);

    }

    /// <summary>
    /// Removes the chosen-template rows and the free-bookmark history of a record for all
    /// templates. The two deletes are separate, so a failure in the second leaves the first in
    /// effect.
    /// </summary>
    public bool ClearTemplate(int GNID,string SourceID,out string errMsg)
    {
        errMsg = "";
        bool revalue = true;
        try
        {
            string sql = SqlUtil.GetDelsql("EMBMTemplateChosen", "GNID=@GNID and SourceID=@SourceID");
            ParamList.Clear();
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@SourceID", SourceID);
            DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
            //同时清掉历史记录
            sql = SqlUtil.GetDelsql("EMBMTemplateHistoryFreeBook", "GNID=@GNID and SourceID=@SourceID");
            // ParamList still holds @GNID and @SourceID from the first delete, so it is reused
            // unchanged.
            DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
        catch(Exception ex)
        {
            errMsg = ex.ToString();
            revalue = false;
        }
        return revalue;
    }
    
    #endregion
    /// <summary>
    /// 将word文稿更换主键
    /// </summary>
    public int UpdateWordTemplate(int funid, string sourceID, string newsourceID)
    {
        // Only EMBMTemplateChosen rows are given the new key. History rows keyed by SourceID keep
        // the old value. It returns the affected-row count.
        string sql = SqlUtil.GetUpdatesql("EMBMTemplateChosen", "SourceID=@NewSourceID", "GNID=@GNID and SourceID=@SourceID");
        ParamList.Clear();
        ParamList.Add("@GNID",funid);
        ParamList.Add("@SourceID",sourceID);
        ParamList.Add("@NewSourceID", newsourceID);
        return DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
    }
    #region 模板设计的方法
    /// <param name="strWhere">搜索条件</param>
    /// <param name="paras">参数数组</param>
    /// <param name="parasValue">参数值数组</param>
    public bool GetTemplateList(string strWhere,string language, string[] paras,object[] parasValue,out DataSet ds, out string errMsg)
    {
        // paras and parasValue are paired by index. The names in paras must match the placeholders
        // in strWhere, and a parasValue shorter than paras throws inside the try block, so it is
        // reported through errMsg.
        errMsg="";
        bool revalue=true;
        ds = null;
        try
        {
            ParamList.Clear();
            for (int i = 0; i < paras.Length; i++)
            {
                ParamList.Add(paras[i], parasValue[i]);
            }
            string sql = SqlUtil.GetSelSql("TemplateID,TemplateName,MainGNID,功能名称,UserID,责任人姓名,TemplateType,OpenFlag,CreateTime,AbandonFlag", "EMBookmarkTemplateView", strWhere, "MainGNID,CreateTime");
            ds = DaoService.GetDBDataSet(sql, ParamList);
            // After the query, the rows in ds are translated for the given language, ordered by
            // MainGNID and then CreateTime.
            TranslateOtherTable trans = new TranslateOtherTable(ds, "EMBookmarkTemplate", language);
            trans.TranslateBaseView();
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            revalue = false;
        }
        return revalue;
    }
    #endregion

    public bool GetTemplatebySourceID(string SourceId, int GNID, out string TemplateID, out string errMsg)
    {
        errMsg = "";
        TemplateID = "";
        bool revalue = true;
        try
        {
            ParamList.Clear();
            ParamList.Add("@SourceID",SourceId);
            ParamList.Add("@GNID", GNID);
            string sql = SqlUtil.GetSelSql("TemplateID","EMBMTemplateChosen","SourceId=@SourceID and GNID=@GNID");
            // A null scalar makes ToString throw, which is caught here. TemplateID then stays ""
            // and the method returns false. A DBNull value turns into "" without an error.
            TemplateID = DaoService.ExecuteScalar(CommandType.Text, sql, ParamList).ToString();

        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            revalue = false;
        }
        return revalue;
    }

    public bool ChangeTemplateState(string templateID, string userID, bool _flag, out string errMsg)
    {
        errMsg = "";
        bool revalue = true;
        try
        {
            ParamList.Clear();
            ParamList.Add("@TemplateID", templateID);
            ParamList.Add("@AbandonFlag", _flag);
            string sql=SqlUtil.GetUpdatesql("EMBookmarkTemplate","AbandonFlag=@AbandonFlag","TemplateID=@TemplateID");
            // It returns true whenever no exception occurs, even if no template has that ID.
            DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
            revalue = false;
        }
        return revalue;
    }
    

    public DataSet GetTemplateList(string SearchStr, out string errMsg)
    {
        errMsg = "";
        DataSet ds = new DataSet();
        try
        {
            ParamList.Clear();
            // The search text is wrapped for LIKE, so "abc" becomes "%abc%". A null SearchStr
            // gives "%%" and is not treated as empty.
            ParamList.Add("@SearchStr", "%" + SearchStr + "%");
            string sWhere = "(文件名称 Like @SearchStr) OR (编号 Like @SearchStr) OR "
        + " (责任人姓名 Like @SearchStr )";
            // An empty search string replaces the filter with "1=1" and returns every row. The
            // unused parameter is still passed.
            if (SearchStr == "")
            {
                sWhere = "1=1";
            }
            string sql = SqlUtil.GetSelSql("编号,文件名称,审核标志,公开标志,分类编号,分类名称", "合同模板视图", sWhere);
            ds = DaoService.GetDBDataSet(CommandType.Text, sql, ParamList);
        }
        catch (Exception ex)
        {
            errMsg = ex.ToString();
        }
        // On failure the result is the DataSet set up above, unless the query had already replaced
        // it; errMsg carries the error.
        return ds;
    }


    public string GetTemplateByID(string templateID)
    {
        string strRevalue = "";
        DataSet ds = new DataSet();
        try
        {
            ParamList.Clear();
            ParamList.Add("templateID", templateID);
            string sql = SqlUtil.GetSelSql("*", "合同模板视图", "编号=@templateID");
            ds = DaoService.GetDBDataSet(CommandType.Text, sql, ParamList);
            if (!ds.IsEmptyRows())
            {
                // The first table is serialized to JSON with Newtonsoft. An empty result or any
                // exception leaves the return value as "".
                strRevalue = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[0]);
            }
         }
        catch (Exception)
        {

        }
        return strRevalue;
    }
    /// <summary>
    /// 根据模板id获取模板信息，返回数据集
    /// </summary>
    /// <param name="templateID"></param>
    /// <returns></returns>
    public DataSet GetTemplateDSByID(string templateID)
    {
        // If the query throws, this DataSet with no tables is returned, so callers should check
        // Tables.Count before they read Tables[0].
        DataSet ds = new DataSet();
        try
        {
            ParamList.Clear();
            ParamList.Add("templateID", templateID);
            string sql = SqlUtil.GetSelSql("*", "合同模板视图", "编号=@templateID");
            ds = DaoService.GetDBDataSet(CommandType.Text, sql, ParamList);
        }
        catch (Exception)
        {

        }
        return ds;
    }
}
