/*
 * Data access for the reply table 业务回复表, whose rows are addressed by function number and source
 * number, and, for single-row changes, also by handler number (承办人编号). Every method clears the
 * inherited shared ParamList, fills it and passes it with generated SQL to DaoService, so calls on
 * one instance must not interleave. A reply row is first inserted by AddRevertData, then filled in
 * by UpdateRevertData, which copies an attachment from the EMTempImage table found by GUID. The
 * other methods read, delete or flag rows by the same key columns.
 */
using System;
using System.Text.RegularExpressions;
using MinoLix.DA;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util;
using MinoLix.Util.DS;

namespace MinoLix.DAL.BusinessRevert
{
    public class BusinessRevertDal : DAOBase
    {
        /// <summary>
        /// 根据功能编号，来源编号返回数据集
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <returns></returns>
        public DataSet GetRevertData(int funId, string sourceId)
        {
            DataSet ds;
            // Selects all columns of every row that matches both the function number and the
            // source number, across all handlers.
            string sql =SqlUtil.GetSelSql("*","业务回复表","功能编号=@funId and 来源编号=@sourceId ");
            this.ParamList.Clear();
            this.ParamList.Add("@funId", funId);
            this.ParamList.Add("@sourceId", sourceId);
            ds = this.DaoService.GetDBDataSet(sql, this.ParamList);
            return ds;
        }

        public int DelRelationData(int funId,string sourceId,string tabName)
        {
            // A table name can't be passed as a parameter, so it goes into the statement text and
            // is limited to word characters, dots and square brackets. For example, "dbo.[Files]"
            // passes but "Files;--" fails, and a null or failing name returns 0 without touching
            // the database.
            if (tabName == null || !Regex.IsMatch(tabName, @"^[\w\.\[\]]+$"))
            {
                return 0;
            }
            // Deletes every row in the given table that matches the function and source numbers,
            // whatever its other columns hold.
            string sql = SqlUtil.GetDelsql(tabName, "功能编号=@funId and 来源编号=@sourceId");
            this.ParamList.Clear();
            this.ParamList.Add("@funId", funId);
             this.ParamList.Add("@sourceId", sourceId);         
            return this.DaoService.ExecuteNonQuery(CommandType.Text,sql,this.ParamList);
        }

        /// <summary>
        /// 删除业务回复
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <param name="revertMain"></param>
        /// <returns></returns>
        public int DelRevertData(int funId, string sourceId, string revertMain)
        {
            // The handler number narrows the delete to that one handler's reply, so other
            // handlers' rows for the same source stay.
            string sql = SqlUtil.GetDelsql("业务回复表", "功能编号=@funId and 来源编号=@sourceId and 承办人编号=@RevertCode");
            this.ParamList.Clear();
            this.ParamList.Add("@funId", funId);
            this.ParamList.Add("@sourceId", sourceId);
            this.ParamList.Add("@RevertCode", revertMain);
            return this.DaoService.ExecuteNonQuery(CommandType.Text,sql,this.ParamList);
        }

        /// <summary>
        /// 回复前插入数据库
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <param name="zrrCode"></param>
        /// <param name="revertMain"></param>
        /// <returns></returns>
        public int AddRevertData(int funId,string sourceId,string zrrCode,string RevertMain)
        {
            string sql = SqlUtil.GetInsertsql("业务回复表", "功能编号,来源编号,编号,承办人编号,责任人,登记日期",
                                                "@funId,@sourceId,@keyCode,@RevertCode,@zrrCode,@sDate");
            this.ParamList.Clear();
            this.ParamList.Add("@funId",funId);
            this.ParamList.Add("@sourceId",sourceId);
            // The row's own key is a fresh GUID string, and the registration date is the current
            // local time. The reply text, attachment and reply time stay unset here and are
            // written later by UpdateRevertData.
            this.ParamList.Add("@keyCode", Guid.NewGuid().ToString());
            this.ParamList.Add("@RevertCode", RevertMain);
            this.ParamList.Add("@zrrCode",zrrCode);
            this.ParamList.Add("@sDate", DateTime.Now);
            return this.DaoService.ExecuteNonQuery(CommandType.Text,sql,this.ParamList);            
        }

        /// <summary>
        /// 回复时进行更新操作，同时附加附件更新
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <param name="revertMain"></param>
        /// <param name="revertSay"></param>
        /// <param name="FieldGuid"></param>
        /// <returns></returns>
        public int UpdateRevertData(int funId, string sourceId, string RevertMain,string revertSay,string FieldGuid,string docName)
        {
            string sql =SqlUtil.GetUpdatesql("业务回复表", "回复说明=@revertSay,回复附件=@byteFile,回复文件名称=@docName,回复时间=@sDate",
                                            "功能编号=@funId and 来源编号=@sourceId and 承办人编号=@RevertCode");
            // This lookup must run before the Clear below, because GetImageData clears and refills
            // the same shared ParamList.
            DataSet ds = GetImageData(FieldGuid);
            this.ParamList.Clear();
            this.ParamList.Add("@funId",funId);
            this.ParamList.Add("@sourceId",sourceId);
            // If no EMTempImage row has this GUID, the attachment parameter is null. Otherwise the
            // ImageField of the first returned row is stored.
            if (DataSetUtil.IsEmptyRows(ds))
            {
                this.ParamList.Add("@byteFile", null);
 
            }
            else
            {
                this.ParamList.Add("@byteFile", ds.Tables[0].Rows[0]["ImageField"]);
            }
            this.ParamList.Add("@RevertCode", RevertMain);
            this.ParamList.Add("@docName",docName);
            this.ParamList.Add("@revertSay",revertSay);
            this.ParamList.Add("@sDate",DateTime.Now);
            return this.DaoService.ExecuteNonQuery(CommandType.Text,sql,this.ParamList);
        }

        /// <summary>
        /// 更改确认标志（与前台对应）
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <param name="RevertMain"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public int UpdateRevertConfirmFlag(int funId,string sourceId,string RevertMain,bool flag)
        {
            // Sets the confirm flag only on the row of the given function, source and handler
            // numbers, and returns the number of rows changed.
            string sql = SqlUtil.GetUpdatesql("业务回复表", "确认标志=@flag", "功能编号=@funId and 来源编号=@sourceId and 承办人编号=@RevertCode");
            this.ParamList.Clear();
            this.ParamList.Add("@funId", funId);
            this.ParamList.Add("@sourceId", sourceId);
            this.ParamList.Add("@RevertCode", RevertMain);
            this.ParamList.Add("@flag",flag);
            return DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
        }
        /// <summary>
        /// Reads the temporary image row by GUID for UpdateRevertData. It clears the shared
        /// ParamList, so any parameters added before calling it are lost.
        /// </summary>
        private DataSet GetImageData(string sGuid)
        {
            DataSet ds;
            string sql = SqlUtil.GetSelSql("*","EMTempImage","GUID=@GUID");
            this.ParamList.Clear();
            this.ParamList.Add("@GUID",sGuid);
            ds = this.DaoService.GetDBDataSet(sql,this.ParamList);
            return ds;
        } 

    }
}
