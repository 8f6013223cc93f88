/*
 * Runs the same consultation flow as the general consultation data access, but keeps both the step
 * data and the questions and answers in the single table 征询财务意见表. A consulted person reads the
 * newest question addressed to them, and ExpressExpertMind stores the answer with its time.
 * Questions with no answer time remain removable through deleteUnReportMind. Every method clears
 * the parameter list before adding its own values.
 */
using System;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.DataModel.WorkFlow;
using System.Data;

namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 财务部意见征询
    /// </summary>
    public class ConsultMindFinanceDAO : DAOBase
    {
        public DataSet GetDataSet(WorkFlowSign workFlowSign)
        {
            // Leaves out rows whose status is 废弃, and orders them by approval record and then by
            // in-flow sequence.
            string strSQL = SqlUtil.GetSelSql("*", "征询财务意见表",
                                              "功能编号=@gnid " +
                                              " AND 来源编号=@keyValue" +
                                              " AND 流程步骤状态 <> '废弃'", "审批记录编号,内部流程序号");

            this.ParamList.Clear();
            this.ParamList.Add("@gnid", workFlowSign.Gnid);
            this.ParamList.Add("@keyValue", workFlowSign.KeyFieldValue);

            DataSet ds = this.DaoService.GetDBDataSet(strSQL, this.ParamList);
            return ds;
        }

        public DataSet GetSchema()
        {
            // 1=2 matches no row, so only the column layout is returned, without a data set name.
            string strSQL = SqlUtil.GetSelSql("*", "征询财务意见表", "1=2");

            return this.DaoService.GetDBDataSet(strSQL, null);
        }

       public DataSet GetExpertMindInfo(WorkFlowSign workFlowSign)
        {
            // Filters by function and source record rather than by approval record, so it lists
            // the questions of every approval round for that record.
            string strSQL = SqlUtil.GetSelSql("编号,被征询人编号,被征询人姓名,意见内容,附件文件名,发表意见时间",
                                               "征询财务意见表",
                                               "功能编号=@gnid and 来源编号=@sourceID");
            this.ParamList.Clear();
            this.ParamList.Add("@gnid", workFlowSign.Gnid);
            this.ParamList.Add("@sourceID", workFlowSign.KeyFieldValue);
            return this.DaoService.GetDBDataSet(strSQL, this.ParamList);
        }

        public DataSet GetExpertMindInfoForAdd(string appId)
        {
            // Returns every column, including the attachment bytes, and names the data set after
            // the table.
            string strSQL = SqlUtil.GetSelSql("*", "征询财务意见表", "审批记录编号=@AppId");
            this.ParamList.Clear();
            this.ParamList.Add("@AppId", appId);
            DataSet ds = this.DaoService.GetDBDataSet(strSQL, this.ParamList);
            ds.DataSetName = "征询财务意见表";
            return ds;
        }

       /// <summary>
        /// 发表意见
       /// </summary>
        public int ExpressExpertMind(string recordId, string mindContent, byte[] annexContent, string fileName)
        {
            // Returns the number of rows updated, which is 0 when the id is unknown. Setting
            // 发表意见时间 marks the row as answered.
            string strSQL = SqlUtil.GetUpdatesql("征询财务意见表",
                        "意见内容=@mindContent,意见附件=@annexContent,附件文件名=@fileName,发表意见时间=@submitDT",
                        "编号=@recordId");
            this.ParamList.Clear();
            this.ParamList.Add("@mindContent", mindContent);
            // Without an attachment, the shorter statement leaves the existing attachment and file
            // name unchanged.
            if (annexContent != null)
            {
                this.ParamList.Add("@annexContent", annexContent);
                this.ParamList.Add("@fileName", fileName);
            }
            else
            {
                strSQL = SqlUtil.GetUpdatesql("征询财务意见表",
                    @"意见内容=@mindContent,发表意见时间=@submitDT",
                    "编号=@recordId");
            }
            // Added after the branch because both statements use @submitDT and @recordId.
            this.ParamList.Add("@submitDT", DateTime.Now);
            this.ParamList.Add("@recordId", recordId);
            return this.DaoService.ExecuteNonQuery(CommandType.Text, strSQL, this.ParamList);
        }

        /// <summary>
        /// 表态时用来传参的。表态时只能将最新的一条记录传过去，所以把“top 1”和“order by desc”加上去。
        /// </summary>
		public DataSet GetExpertMindInfoForExpress(WorkFlowSign workFlowSign)
        {
            // Unlike the general consultation version, this does not select the attachment file
            // name.
            string strSQL = SqlUtil.GetSelSql("top 1 编号,责任人,提交说明,提交时间,征询期限,发表意见时间",
                "征询财务意见表", "功能编号=@GNID AND 来源编号=@SourceId AND 被征询人编号=@UserId","提交时间 desc");

            this.ParamList.Clear();
            this.ParamList.Add("@GNID", workFlowSign.Gnid);
            this.ParamList.Add("@SourceId", workFlowSign.KeyFieldValue);
            this.ParamList.Add("@UserId", workFlowSign.UserId);
            DataSet ds = this.DaoService.GetDBDataSet(strSQL, this.ParamList);
            ds.DataSetName = "征询财务意见表";
            return ds;
        }

        public DataSet GetAnnexById(string recordId)
        {
            // Reads from the finance consultation table.
            string strSQL = SqlUtil.GetSelSql("意见附件,附件文件名", "征询财务意见表", "编号=@recordId");
            this.ParamList.Clear();
            this.ParamList.Add("@recordId", recordId);

            // Returns no row when the id is unknown.
            return this.DaoService.GetDBDataSet(strSQL, this.ParamList);
        }

        /// <summary>
        /// 根据流程ID获取到指定用户的所有问题。
        /// </summary>
        /// <param name="workFlowSign">流程记录标识，包括GNID，流程编号，用户ID</param>
        /// <returns>包含要求的资料的结果集</returns>
        public DataSet GetAllExpertMindInfoByUId(WorkFlowSign workFlowSign)
        {
            // Reads the finance consultation table, filtered by the person who asked.
            string strSQL = SqlUtil.GetSelSql(@"编号,被征询人编号,被征询人姓名,意见内容,附件文件名,发表意见时间",
                                              "征询财务意见表",
                                              "功能编号=@GNID AND 来源编号=@SourceId AND 责任人=@UserId");

            this.ParamList.Clear();
            this.ParamList.Add("@GNID", workFlowSign.Gnid);
            this.ParamList.Add("@SourceId", workFlowSign.KeyFieldValue);
            this.ParamList.Add("@UserId", workFlowSign.UserId);
            DataSet ds = this.DaoService.GetDBDataSet(strSQL, this.ParamList);
            ds.DataSetName = "征询财务意见表";
            return ds;
        }

        public int deleteUnReportMind(string appMootID)
        {
            // Deletes unanswered questions from the finance consultation table for the approval
            // record.
            string strSQL = SqlUtil.GetDelsql("征询财务意见表", "审批记录编号=@appMootID AND 发表意见时间 IS NULL");
            this.ParamList.Clear();
            this.ParamList.Add("@appMootID", appMootID);
            // Returns the number of rows deleted; answered rows stay.
            return this.DaoService.ExecuteNonQuery(CommandType.Text, strSQL, this.ParamList);
        }
    }
}
