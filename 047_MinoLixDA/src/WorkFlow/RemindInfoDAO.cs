/*
 * Reads, inserts and deletes reminders in 提醒信息表. Inserts first load the empty column layout with a
 * 1=2 query, fill new rows from RemindInfoModel values through InitDrWithReminfInfoModel, and then
 * hand the data set to DataSetStorage. The single-model insert uses UpdateDataSetToDBNonTra and
 * the array insert uses UpdateDataSetToDBWithTra. Deletes remove reminders by approval record and
 * approver, by function, source, user and title, or by delegate-submit type.
 */
using System;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataModel.WorkFlow;

namespace MinoLix.DA.WorkFlow
{
    public class RemindInfoDAO : DAOBase
    {

        public DataSet GetDataSet(WorkFlowSign workFlowSign)
        {
            // Returns every reminder of this function and source record, for all users.
            string strSQL = SqlUtil.GetSelSql("*","提醒信息表","功能编号=@gnid AND 来源编号=@fieldKeyValue");
            this.ParamList.Add("@gnid", workFlowSign.Gnid);
            this.ParamList.Add("@fieldKeyValue", workFlowSign.KeyFieldValue);
            DataSet ds = this.DaoService.GetDBDataSet(strSQL, this.ParamList);
            ds.DataSetName = "提醒信息表";
            return ds;
        }

        public void RemoveDelegateSubmitRemind(WorkFlowSign workFlowSign)
        {
            // Removes only this user's 委托提交提醒 reminders for the given function and source record.
            string strSQL = SqlUtil.GetDelsql("提醒信息表",
                                              "功能编号=@gnid and 来源编号=@sourceID " +
                                              "and 提醒信息表.被提醒人编号=@Remindee " +
                                              "and 提醒类别 = @ReminType");

            this.ParamList.Clear();
            this.ParamList.Add("@gnid", workFlowSign.Gnid);
            this.ParamList.Add("@sourceID", workFlowSign.KeyFieldValue);
            this.ParamList.Add("@Remindee", workFlowSign.UserId);
            this.ParamList.Add("@ReminType", "委托提交提醒");
            this.DaoService.ExecuteNonQuery(CommandType.Text, strSQL, this.ParamList);
        }

        /// <summary>
        /// 插入提醒信息
        /// </summary>
        /// <param name="riModel"></param>
        public void InsertRemindInfo(RemindInfoModel riModel)
        {
            // 1=2 returns no row, so the data set carries only the columns the new row needs.
            string strSQL = SqlUtil.GetSelSql("*", "提醒信息表", "1=2");
            DataSet dsRemind = this.DaoService.GetDBDataSet(strSQL, null);

            InitDsRemind(dsRemind, riModel);

            DataSetStorage storage = new DataSetStorage();
            storage.UpdateDataSetToDBNonTra(dsRemind);
        }

        /// <summary>
        /// 插入提醒信息，多个用户
        /// </summary>
        /// <param name="riModelArray"></param>
        public void InsertRemindInfo(RemindInfoModel[] riModelArray)
        {
            string strSQL = SqlUtil.GetSelSql("*", "提醒信息表", "1=2");
            DataSet dsRemind = this.DaoService.GetDBDataSet(strSQL, null);
            dsRemind.DataSetName = "提醒信息表";
            // An empty array adds no rows, and the empty data set is still passed to storage.
            for (int j = 0; j < riModelArray.Length; j++)
            {
                DataRow dr = dsRemind.Tables[0].NewRow();
                InitDrWithReminfInfoModel(dr, riModelArray[j]);
                dsRemind.Tables[0].Rows.Add(dr);
            }
            //数据库事物
            DataSetStorage storage = new DataSetStorage();
            storage.UpdateDataSetToDBWithTra(dsRemind);
        }

        public void DeleteRemindInfo(string approveRecordID, string appreverID)
        {
            //审批
            string strSQL = SqlUtil.GetDelsql("提醒信息表", "发起记录编号=@approveRecordID AND 被提醒人编号=@appreverID");
            this.ParamList.Clear();
            this.ParamList.Add("@approveRecordID", approveRecordID);
            this.ParamList.Add("@appreverID", appreverID);
            this.DaoService.ExecuteNonQuery(CommandType.Text, strSQL, this.ParamList);
        }

        public void DeleteRemindInfo(int GNID, string keyFieldValue, string remindedUserId, string remindTitle)
        {
            // 审批后删除和审批相关的提醒信息
            string strSQL = SqlUtil.GetDelsql("提醒信息表",
                                              "功能编号=@GNID AND 来源编号=@keyFieldValue" +
                                              " AND 被提醒人编号=@remindedUserId AND 提醒主题=@remindTitle");
            this.ParamList.Clear();
            this.ParamList.Add("@GNID", GNID);
            this.ParamList.Add("@keyFieldValue", keyFieldValue);
            this.ParamList.Add("@remindedUserId", remindedUserId);
            this.ParamList.Add("@remindTitle", remindTitle);
            this.DaoService.ExecuteNonQuery(CommandType.Text, strSQL, this.ParamList);
        }

        /// <summary>
        /// Names the data set after the table and adds one filled row, the same way the array
        /// insert builds each row.
        /// </summary>
        private void InitDsRemind(DataSet dsRemind, RemindInfoModel riModel)
        {
            dsRemind.DataSetName = "提醒信息表";
            DataRow dr = dsRemind.Tables[0].NewRow();
            InitDrWithReminfInfoModel(dr, riModel);
            dsRemind.Tables[0].Rows.Add(dr);
        }

        /// <summary>
        /// Copies every model field into the row's columns; the column names must exist in 提醒信息表 or
        /// the indexer throws.
        /// </summary>
        private void InitDrWithReminfInfoModel(DataRow dr, RemindInfoModel riModel)
        {
            dr["编号"] = riModel.RemindID;
            dr["提醒主题"] = riModel.RemindName;
            dr["来源编号"] = riModel.SourceID;
            dr["功能编号"] = riModel.Gnid;
            dr["被提醒人编号"] = riModel.ReminderID;
            dr["责任人"] = riModel.PrincipalID;
            // DateTime.MinValue is treated as "no date", so 登记日期 is left unassigned on the new
            // row.
            if (riModel.RegisterDate != DateTime.MinValue)
            {
                dr["登记日期"] = riModel.RegisterDate;
            }
            dr["提醒内容"] = riModel.RemindContent;
            dr["提醒类别"] = riModel.RemindType;
            dr["可以手动删除"] = riModel.CanDel;
            dr["发邮件提醒"] = riModel.EmailRremind;
            dr["发短信提醒"] = riModel.NoteRemind;
            dr["是否已发邮件"] = riModel.CompleteEmail;
            dr["是否已发短信"] = riModel.CompleteNote;
            dr["发起记录编号"] = riModel.ApproveID;
        }
    }
}
