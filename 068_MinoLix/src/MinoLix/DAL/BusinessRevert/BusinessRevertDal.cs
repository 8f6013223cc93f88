/*
 * Reads and writes rows of the business reply table, each picked out by function number, source
 * number and handler number. The SQL is built by SqlUtil and run by DaoService. Every method, the
 * private image lookup included, shares the inherited ParamList. Each one clears it, fills it and
 * then executes, so a method must finish building its parameters before another method touches the
 * list. UpdateRevertData first fetches a temporary image row through GetImageData and copies its
 * ImageField value into the reply attachment column.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using System.ServiceModel;
using MinoLix.Common;


namespace MinoLix.DAL.BusinessRevert
{
    public class BusinessRevertDal : MinoLix.DA.DAOBase
    {
        /// <summary>
        /// 根据功能编号和来源编号获取全部的业务回复数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet GetRevertData(int funId, string sourceId)
        {
            // Reads from the view rather than the table and returns every handler's row for the
            // given function and source. The three-argument overload below narrows this to one
            // handler and reads the base table instead.
            string sql = SqlUtil.GetSelSql("*", "业务回复视图", "功能编号=@funId and 来源编号=@sourceId ");
            this.ParamList.Clear();
            this.ParamList.Add("@funId", funId);
            this.ParamList.Add("@sourceId", sourceId);

            return this.DaoService.GetDBDataSet(sql, this.ParamList);
        }

        /// <summary>
        /// 根据功能编号和来源编号获取全部的业务回复数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet GetRevertData(int funId, string sourceId,string revertMan)
        {
            string sql = SqlUtil.GetSelSql("*", "业务回复表", "功能编号=@funId and 来源编号=@sourceId and 承办人编号=@RevertCode");
            this.ParamList.Clear();
            this.ParamList.Add("@funId", funId);
            this.ParamList.Add("@sourceId", sourceId);
            // The handler number is bound as @RevertCode, the same parameter name that the delete,
            // insert and update methods use for the 承办人编号 filter.
            this.ParamList.Add("@RevertCode", revertMan);

            return this.DaoService.GetDBDataSet(sql, this.ParamList);
        }

        // DelRevertData and AddRevertData: taken from 022's copy of this class (which stays out), for
        // BusinessRevertBll.AddRevertData.
        /// <summary>
        /// 删除业务回复
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <param name="revertMain"></param>
        /// <returns></returns>
        public int DelRevertData(int funId, string sourceId, string revertMain)
        {
            // Removes every row that matches all three keys and returns whatever
            // DaoService.ExecuteNonQuery reports for the statement.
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
            // Inserts one row with a fresh GUID string as 编号 and the current server time as 登记日期.
            // The reply text, attachment and confirm flag are not set here. UpdateRevertData and
            // UpdateRevertConfirmFlag fill them in later, matching on the same three keys.
            string sql = SqlUtil.GetInsertsql("业务回复表", "功能编号,来源编号,编号,承办人编号,责任人,登记日期",
                                                "@funId,@sourceId,@keyCode,@RevertCode,@zrrCode,@sDate");
            this.ParamList.Clear();
            this.ParamList.Add("@funId",funId);
            this.ParamList.Add("@sourceId",sourceId);
            this.ParamList.Add("@keyCode", Guid.NewGuid().ToString());
            this.ParamList.Add("@RevertCode", RevertMain);
            this.ParamList.Add("@zrrCode",zrrCode);
            this.ParamList.Add("@sDate", DateTime.Now);
            return this.DaoService.ExecuteNonQuery(CommandType.Text,sql,this.ParamList);            
        }

        /// <summary>
        /// 更新回复数据
        /// </summary>
        /// <param name="revertSay">回复说明</param>
        /// <param name="FieldGuid">回复附件的临时图片编号</param>
        /// <param name="docName">回复文件名称</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int UpdateRevertData(int funId, string sourceId, string RevertMain, string revertSay, string FieldGuid, string docName)
        {
            // A null or empty FieldGuid takes this branch, which writes only the reply text and
            // time and leaves the attachment and file-name columns as they were.
            if (string.IsNullOrEmpty(FieldGuid))
            {
                var image = GetImageData(FieldGuid);
                string sql = SqlUtil.GetUpdatesql("业务回复表","回复说明=@revertSay,回复时间=@sDate", "功能编号=@funId and 来源编号=@sourceId and 承办人编号=@RevertCode");
                this.ParamList.Clear();
                this.ParamList.Add("@funId", funId);
                this.ParamList.Add("@sourceId", sourceId);
                this.ParamList.Add("@RevertCode", RevertMain);
                this.ParamList.Add("@revertSay", revertSay);
                this.ParamList.Add("@sDate", DateTime.Now);

                return this.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, sql, this.ParamList);
            }
            else
            {
                // The image lookup must run before ParamList is rebuilt below, because
                // GetImageData clears and refills the same shared list and would wipe any
                // parameters already added.
                var image = GetImageData(FieldGuid);
                //回复附件,回复文件名称
                string sql = SqlUtil.GetUpdatesql("业务回复表", "回复说明=@revertSay,回复附件=@byteFile,回复文件名称=@docName,回复时间=@sDate", "功能编号=@funId and 来源编号=@sourceId and 承办人编号=@RevertCode");
                this.ParamList.Clear();
                this.ParamList.Add("@funId", funId);
                this.ParamList.Add("@sourceId", sourceId);
                // When no temporary image row exists for the GUID, the attachment is set to null,
                // while the file name is still written from docName.
                if (DataSetUtil.IsEmptyRows(image))
                {
                    this.ParamList.Add("@byteFile", null);
                }
                else
                {
                    // If several rows share the GUID, only the first row's ImageField is used.
                    this.ParamList.Add("@byteFile", image.Tables[0].Rows[0]["ImageField"]);
                }
                
                this.ParamList.Add("@RevertCode", RevertMain);
                this.ParamList.Add("@docName", docName);
                this.ParamList.Add("@revertSay", revertSay);
                this.ParamList.Add("@sDate", DateTime.Now);

                return this.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, sql, this.ParamList);
            }
        }


        /// <summary>
        /// 更新回复确认标志
        /// </summary>
        /// <param name="flag">确认标志</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int UpdateRevertConfirmFlag(int funId, string sourceId, string RevertMain, bool flag)
        {

            // Sets the confirm flag on every row that matches the three keys, leaving the reply
            // text and attachment untouched.
            string sql = SqlUtil.GetUpdatesql("业务回复表","确认标志=@flag", "功能编号=@funId and 来源编号=@sourceId and 承办人编号=@RevertCode");
            this.ParamList.Clear();
            this.ParamList.Add("@funId", funId);
            this.ParamList.Add("@sourceId", sourceId);
            this.ParamList.Add("@RevertCode", RevertMain);
            this.ParamList.Add("@flag", flag);

            return this.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, sql, this.ParamList);

        }

        /// <summary>
        /// 读取流
        /// </summary>
        /// <param name="sGuid"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Data.DataSet GetImageData(string sGuid)
        {
            // Looks up the temporary image table by GUID. This resets ParamList, so a caller must
            // add its own parameters only after this method returns.
            string sql = SqlUtil.GetSelSql("*", "EMTempImage", "GUID=@GUID");

            this.ParamList.Clear();
            this.ParamList.Add("@GUID", sGuid);

            return this.DaoService.GetDBDataSet(sql, this.ParamList);
        }
    }
}
