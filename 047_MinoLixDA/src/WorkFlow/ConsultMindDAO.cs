/*
 * Handles expert consultation during approval. 征询意见表 holds the consultation step records. 审批意见征询表
 * holds each question put to a consulted person, together with that person's answer and
 * attachment. A consulted person fetches the newest question addressed to them, and
 * ExpressExpertMind stores the answer and stamps its time. Questions whose answer time is still
 * null count as unanswered and can be removed with deleteUnReportMind. Most read methods clear the
 * parameter list first and name the returned data set after its table.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.DataModel.WorkFlow;

namespace MinoLix.DA.WorkFlow
{
    public class ConsultMindDAO : DAOBase
    {
        public DataSet GetDataSet( WorkFlowSign workFlowSign )
        {
            // Leaves out steps whose status is 废弃, and orders the rows by approval record and then
            // by in-flow sequence.
            string strSQL = SqlUtil.GetSelSql("*", 
                                              "征询意见表",
                                              "功能编号=@gnid " +
                                              " AND 来源编号=@keyValue" +
                                              " AND 流程步骤状态 <> '废弃'", "审批记录编号,内部流程序号");

            this.ParamList.Clear();
            this.ParamList.Add( "@gnid", workFlowSign.Gnid );
            this.ParamList.Add( "@keyValue", workFlowSign.KeyFieldValue );

            DataSet ds = this.DaoService.GetDBDataSet( strSQL, this.ParamList );
            ds.DataSetName = "征询意见表";
            return ds;
        }

        public DataSet GetSchema()
        {
            // 1=2 matches no row, so only the columns of 征询意见表 are returned.
            string strSQL = SqlUtil.GetSelSql( "*", "征询意见表", "1=2" );

            DataSet ds = this.DaoService.GetDBDataSet( strSQL, null );
            ds.DataSetName = "征询意见表";
            return ds;
        }

        public DataSet GetExpertMindInfo(string appId)
        {
            // Lists the questions of one approval record with answer text and file name, but not
            // the attachment bytes.
            string strSQL = SqlUtil.GetSelSql("编号,被征询人编号,被征询人姓名,意见内容,附件文件名,发表意见时间", "审批意见征询表", "审批记录编号=@AppId");
            this.ParamList.Clear();
            this.ParamList.Add("@AppId", appId);
            DataSet ds = this.DaoService.GetDBDataSet(strSQL, this.ParamList);
            ds.DataSetName = "审批意见征询表";
            return ds;
        }

        public DataSet GetExpertMindInfoForAdd(string appId)
        {
            // Returns every column, including the attachment bytes, of the questions of one
            // approval record.
            string strSQL = SqlUtil.GetSelSql("*", "审批意见征询表", "审批记录编号=@AppId");
            this.ParamList.Clear();
            this.ParamList.Add("@AppId", appId);
            DataSet ds = this.DaoService.GetDBDataSet(strSQL, this.ParamList);
            ds.DataSetName = "审批意见征询表";
            return ds;
        }

        /// <summary>
        /// Stores an answer and returns the number of rows updated, which is 0 when the id is
        /// unknown. Setting 发表意见时间 marks the question as answered, so deleteUnReportMind no longer
        /// removes it.
        /// </summary>
        public int ExpressExpertMind(string recordId, string mindContent, byte[] annexContent, string fileName)
        {
            string strSQL = SqlUtil.GetUpdatesql("审批意见征询表",
                        "意见内容=@mindContent,意见附件=@annexContent,附件文件名=@fileName,发表意见时间=@submitDT",
                        "编号=@recordId");
            this.ParamList.Clear();
            this.ParamList.Add("@mindContent", mindContent);
            // Without an attachment, a shorter statement is used that leaves the existing
            // attachment and file name unchanged.
            if (annexContent != null)
            {
                this.ParamList.Add("@annexContent", annexContent);
                this.ParamList.Add("@fileName", fileName);
            }
            else
            {
                strSQL = SqlUtil.GetUpdatesql("审批意见征询表",
                    @"意见内容=@mindContent,发表意见时间=@submitDT",
                    "编号=@recordId");
            }
            // Added after the branch because both statements use @submitDT and @recordId.
            this.ParamList.Add("@submitDT", DateTime.Now);
            this.ParamList.Add("@recordId", recordId);
            return this.DaoService.ExecuteNonQuery(CommandType.Text, strSQL, this.ParamList);
        }

        public DataSet GetExpertMindInfoForExpress( WorkFlowSign workFlowSign)
        {
            // Picks only the newest question (by submit time) addressed to this user as the
            // consulted person in this function and source record. The result is empty when there
            // is none.
            string strSQL = SqlUtil.GetSelSql("top 1 编号,责任人,提交说明,提交时间,征询期限,发表意见时间,征询附件文件名", 
                "审批意见征询表", "功能编号=@GNID AND 来源编号=@SourceId AND 被征询人编号=@UserId", "提交时间 desc");

            this.ParamList.Clear();
            this.ParamList.Add("@GNID", workFlowSign.Gnid);
            this.ParamList.Add("@SourceId", workFlowSign.KeyFieldValue);
            this.ParamList.Add("@UserId", workFlowSign.UserId);
            DataSet ds = this.DaoService.GetDBDataSet(strSQL, this.ParamList);
            ds.DataSetName = "审批意见征询表";
            return ds;
        }

        public DataSet GetAnnexById( string recordId)
        {
            // Returns the attachment bytes and file name of one question, or no row when the id is
            // unknown.
            string strSQL = SqlUtil.GetSelSql("意见附件,附件文件名", "审批意见征询表", "编号=@recordId");
            this.ParamList.Clear();
            this.ParamList.Add("@recordId", recordId);

            return this.DaoService.GetDBDataSet(strSQL, this.ParamList);
        }

        /// <summary>
        /// 根据流程ID获取到指定用户的所有问题。
        /// </summary>
        /// <param name="workFlowSign">流程记录标识，包括GNID，流程编号，用户ID</param>
        /// <returns>包含要求的资料的结果集</returns>
        public DataSet GetAllExpertMindInfoByUId(WorkFlowSign workFlowSign)
        {
            // Filters on 责任人, the person who asked, whereas GetExpertMindInfoForExpress filters on
            // 被征询人编号, the person consulted.
            string strSQL = SqlUtil.GetSelSql(@"编号,被征询人编号,被征询人姓名,意见内容,附件文件名,发表意见时间",
                                              "审批意见征询表",
                                              "功能编号=@GNID AND 来源编号=@SourceId AND 责任人=@UserId");

            this.ParamList.Clear();
            this.ParamList.Add("@GNID", workFlowSign.Gnid);
            this.ParamList.Add("@SourceId", workFlowSign.KeyFieldValue);
            this.ParamList.Add("@UserId", workFlowSign.UserId);
            DataSet ds = this.DaoService.GetDBDataSet(strSQL, this.ParamList);
            ds.DataSetName = "审批意见征询表";
            return ds;
        }

        public int deleteUnReportMind(string appMootID)
        {
            // Removes only the questions of this approval record that are still unanswered, and
            // returns how many were deleted; answered ones stay.
            string strSQL = SqlUtil.GetDelsql("审批意见征询表", "审批记录编号=@appMootID AND 发表意见时间 IS NULL");
            this.ParamList.Clear();
            this.ParamList.Add("@appMootID", appMootID);
            return this.DaoService.ExecuteNonQuery(CommandType.Text ,strSQL ,this.ParamList);
        }

        ///<summary>
        /// 根据流程ID获取到指定用户的意见的数量。
        /// </summary>
        /// <param name="workFlowSign">流程记录标识，包括GNID，流程编号，用户ID</param>
        /// <returns>审批意见数量</returns>
        public int GetAllExpertMindCountByUId(WorkFlowSign workFlowSign)
        {
            string strSQL = SqlUtil.GetSelSql(@"COUNT(*)",
                                              "审批意见征询表",
                                              "功能编号=@GNID AND 来源编号=@SourceId AND 责任人=@UserId");

            this.ParamList.Clear();
            this.ParamList.Add("@GNID", workFlowSign.Gnid);
            this.ParamList.Add("@SourceId", workFlowSign.KeyFieldValue);
            this.ParamList.Add("@UserId", workFlowSign.UserId);
            // Counts the questions this user asked in this function and source record; COUNT(*)
            // comes back as an int.
            return (int)this.DaoService.ExecuteScalar(CommandType.Text, strSQL, this.ParamList);
        }
    }
}
