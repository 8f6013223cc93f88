/*
 * Drives reminders along several paths. Execute(dutyUserId) sweeps every configured reminder rule
 * and sends one reminder per matching row. Execute(funcId, ds, executeType, ...) sends the first
 * configured reminder for a record action. Two more overloads send a caller-supplied message to a
 * given user list. Each path builds or loads a CircleRemindConfig, fills its recipient list, fills
 * the message template from a data row and passes the result to MessageSender.Send. When a rule
 * names a work object, its Work is then started in the background through AsyncDoWork. The helper
 * and DAL fields are created once per engine and reused by every call.
 */
using System;
using MinoLix.Util.Expression;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MinoLix.BaseBusiness;
using MinoLix.Util.Collection;
using MinoLix.Util.DS;
using NLog;

namespace MinoLix.Remind
{
    /// <summary>
    /// 委托
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="ds"></param>
    /// <param name="executeType"></param>
    /// <param name="dutyUserId"></param>
    /// <param name="sourceId"></param>
    /// <returns></returns>
    public delegate List<string> AsyncExecute(int funcId, DataSet ds, ExecuteType executeType, string dutyUserId, string sourceId);
    /// <summary>
    /// Matches IDowork.Work, so AsyncDoWork can wrap Work and run it through BeginInvoke.
    /// </summary>
    public delegate void AsyncDoWork(int funcId, DataRow row);
    /// <summary>
    /// 执行类型
    /// </summary>
    public enum ExecuteType
    {
        Add = 1,
        Update = 2,
        Delete = 3,
        /// <summary>
        /// 记录提交审批时提醒
        /// </summary>
        Remind_Approve = 4,
        /// <summary>
        /// ExecuteTypelist has no entry for this member, so GetKey returns an empty message title
        /// for it.
        /// </summary>
        Back_Update = 5,
        /// <summary>
        /// 记录审批中提醒
        /// </summary>
        Approve_Process=6,
        /// <summary>
        /// 终审同意时提醒
        /// </summary>
        Approve_PASS=7,
        /// <summary>
        /// 终审不同意时提醒
        /// </summary>
        Approve_NO_PASS=8,
        /// <summary>
        /// 协同提醒
        /// </summary>
        Coorfination=9,
    }
    /// <summary>
    /// 提醒引擎类
    /// </summary>
    public class RemindEngine
    {
        /// <summary>
        /// Each engine creates these helpers once, and every overload reuses them; the direct-send
        /// overloads build their own MessageSender instead of using send.
        /// </summary>
        BusinessDataDAL businessDAL = new BusinessDataDAL();
        FuncModuleDAO funcModuleDAO = new FuncModuleDAO();
        Task task = new Task();
        RemindDoWorkHelper doWorkHelper = new RemindDoWorkHelper();
        SQLConditonHelper conditionHelper = new SQLConditonHelper();
        RemindUserHelper helper = new RemindUserHelper();
        MessageSender send = new MessageSender();
        /// <summary>
        /// 提醒时机
        /// </summary>
        public List<KeyValuePair<string, string>> ExecuteTypelist = new List<KeyValuePair<string, string>>() 
            { 
                new KeyValuePair<string,string>("新增记录提醒","Add"),
                new KeyValuePair<string,string>("修改记录提醒","Update"),
                new KeyValuePair<string,string>("删除记录提醒","Delete"),
                new KeyValuePair<string,string>("记录审批中提醒","Approve_Process"),
                new KeyValuePair<string,string>("协同提醒时提醒","Coorfination"),
                new KeyValuePair<string,string>("记录提交审批时提醒","Remind_Approve"),
                new KeyValuePair<string,string>("终审同意时提醒","Approve_PASS"),
                new KeyValuePair<string,string>("终审不同意时提醒","Approve_NO_PASS")
            };

        /// <summary>
        /// Rules come from RemindConfigManager.GetRemindConfigList, and each rule is handled on its
        /// own. When its where condition matches rows, task.CheckIsSend decides for each row
        /// whether to send. When it matches none, the rule's work object still runs once.
        /// </summary>
        public void Execute(string dutyUserId)
        {
            List<CircleRemindConfig> remindConfigList = GetRemindInfoList();
            if (remindConfigList != null)
            {
                foreach (CircleRemindConfig config in remindConfigList)
                {
                    // Null when the rule names no work object; both call sites below check for
                    // that.
                    IDowork remindDoWork = doWorkHelper.GetRemindWork(config.DoWorkDLLPath, config.DoWorkType);
                    string tableName = string.Empty;
                    // Only the returned name is used for the query; the out value names the column
                    // that holds each row's record id, read into sourceID below.
                    string primaryKey = funcModuleDAO.GetFuncModuleViewName(config.FuncId, out tableName);
                    string strCon = conditionHelper.GetWhereConditionString(config.FuncId, primaryKey, config.ConditionExpression);
                    // The rule's view, whose name primaryKey holds, is queried with strCon, the where
                    // condition from the line above.
                    DataSet ds = businessDAL.GetBusinessDataByCondition(primaryKey, strCon);

                    if (!DataSetUtil.IsEmptyRows(ds))
                    {
                        // This sweep is the only path in this file that sets the flag to true
                        // before sending.
                        config.IsWriteRemindHistory = true;
                        string sourceID = string.Empty;
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            string message = ExpressionHelper.GetReplaceExpression(config.MessageTemplate, row);
                            sourceID = row[tableName].ToString();
                            if (task.CheckIsSend(config.FuncId, sourceID, config))
                            {
                                // The list is replaced for every row, so each row's reminder goes
                                // only to the users filtered for that row.
                                config.RemindUserList = helper.Filter(config, row, null);
                                send.Send(config, config.FuncId, sourceID, message, row, dutyUserId,string.Empty, "协同提醒",string.Empty);
                                if (remindDoWork != null)
                                {
                                    AsyncDoWork(remindDoWork, config.FuncId, row);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (remindDoWork != null)
                        {
                            // With no matching rows, Work receives a null row, so IDowork
                            // implementations have to handle null.
                            AsyncDoWork(remindDoWork, config.FuncId, null);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sends only when GetBusinessData finds the record for funcId and sourceId. The config's
        /// FuncId is left at 0 while the real funcId goes to Send as its own argument, and no row
        /// is passed, so there is no template filling here.
        /// </summary>
        public void Execute(int funcId, string sourceId, List<string> remindUserList, bool isSendEMail, bool isSendHandphone, string message, string dutyUserId,string messageTitle,string RemindType,string ApproveRecordID)
        {
            if(!DataSetUtil.IsNullOrEmpty(GetBusinessData(funcId, sourceId)))
            {
                CircleRemindConfig config = new CircleRemindConfig();
                config.FuncId = 0;
                config.IsWriteRemindHistory = false;
                config.IsCircleRemind = false;
                config.IsSendEMail = isSendEMail;
                config.IsSendMobilePhone = isSendHandphone;
                config.RemindUserList = remindUserList;
                MessageSender sender = new MessageSender();
                sender.Send(config, funcId, sourceId, message, null, dutyUserId,messageTitle,RemindType,ApproveRecordID);
            }
        }
        /// <summary>
        /// 发起协同提醒
        /// </summary>
        /// <param name="remindUserList"></param>
        /// <param name="isSendEMail"></param>
        /// <param name="isSendHandphone"></param>
        /// <param name="message"></param>
        /// <param name="dutyUserId"></param>
        public void Execute(List<string> remindUserList, bool isSendEMail, bool isSendHandphone, string message, string dutyUserId)
        {
            // A null list sends nothing; an empty list still reaches Send.
            if (remindUserList != null)
            {
                MessageSender sender = new MessageSender();
                CircleRemindConfig config = new CircleRemindConfig();
                config.FuncId = 0;
                config.IsWriteRemindHistory = false;
                config.IsCircleRemind = false;
                config.IsSendEMail = isSendEMail;
                config.IsSendMobilePhone = isSendHandphone;
                config.RemindUserList = remindUserList;
                // FuncId 0 and an empty sourceId are passed because this reminder is tied to no
                // record.
                sender.Send(config, 0, string.Empty, message, null, dutyUserId, string.Empty,"协同提醒", string.Empty);
            }
        }
        /// <summary>
        /// 获得提醒信息
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="executeType"></param>
        /// <returns></returns>
        public List<string> Execute(int funcId, DataSet ds, ExecuteType executeType, string dutyUserId, string sourceId)
        {
            // Stays null on every early return and on any exception, so null means nothing was
            // sent.
            List<string> whoSendList = null;
            try
            {
                // When ds is empty, the stored record is loaded into ds, and row data below is
                // read from ds.
                if (funcId <= 0 || (DataSetUtil.IsEmptyRows(ds) && DataSetUtil.IsEmptyRows(ds = GetBusinessData(funcId, sourceId))))
                {
                    return null;
                }
                // The member name is uppercased before the lookup, for example Approve_PASS
                // becomes "APPROVE_PASS".
                string exeType = executeType.ToString().ToUpper();
                List<CircleRemindConfig> remindConfigList = GetNonCircleRemindInfoList(funcId, exeType);
                CircleRemindConfig config = new CircleRemindConfig();
                if (remindConfigList == null || remindConfigList.Count <= 0)
                {
                    return null;
                }
                // Only the first matching rule is used; any further rules for the same function
                // and action are ignored.
                config = remindConfigList[0];
                config.IsWriteRemindHistory = false;
                DataRow row = ds.Tables[0].Rows[0];
                string viewName = string.Empty;
                // The returned value is discarded; only the out value is used, as the name of the
                // record-id column.
                funcModuleDAO.GetFuncModuleViewName(config.FuncId, out viewName);

                // When the row lacks that column, nothing is sent and null is returned.
                if (ds.Tables[0].Columns.Contains(viewName))
                {
                    // Users configured directly on the rule are merged with the employees named by
                    // the rule's field list, taken from this row.
                    config.RemindUserList = CollectionUtil.Merge<string>(config.RemindUserList, new FieldManager().GetEmployeeList(config.RemindFieldList, row)).ToList<string>();
                    string[] remindPositionList = config.RemindPostUserList.ToArray();
                    List<string> remindPositionUserList = new List<string>();
                    remindPositionUserList = remindPositionList.ToList<string>();
                    // The rule's position users are copied into a new list, passed to Filter with
                    // the row, and the result replaces RemindPostUserList before it is merged into
                    // the recipients.
                    config.RemindPostUserList = helper.Filter(config, row,remindPositionUserList);
                    config.RemindUserList = CollectionUtil.Merge<string>(config.RemindUserList, config.RemindPostUserList).ToList();
                    // The caller's sourceId is overwritten with the id read from the row, so the
                    // reminder always refers to the row's record.
                    sourceId = ds.Tables[0].Rows[0][viewName].ToString(); 
                    string message = ExpressionHelper.GetReplaceExpression(config.MessageTemplate, row);
                    config.IsWriteRemindHistory = false;
                    // GetKey turns the member name into its display label, which becomes the
                    // message title; for example Update gives the label paired with "Update" in
                    // ExecuteTypelist.
                    whoSendList = send.Send(config, config.FuncId, sourceId, message, row, dutyUserId,GetKey(executeType.ToString(), ExecuteTypelist),"协同提醒",string.Empty);
                    IDowork remindDoWork = doWorkHelper.GetRemindWork(config.DoWorkDLLPath, config.DoWorkType);
                    if (remindDoWork != null)
                    {
                        AsyncDoWork(remindDoWork, config.FuncId, row);
                    }
                }
            }
            catch (Exception  ex)
            {
                // Exceptions are logged and not rethrown, and the method then returns whatever
                // whoSendList held.
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return whoSendList;
        }
        /// <summary>
        /// 异步方法调用
        /// </summary>
        /// <param name="funcId"></param>
        /// <param name="sourceId"></param>
        /// <param name="executeType"></param>
        public void AsyncExecute(int funcId, ExecuteType executeType, DataSet ds, string dutyUserId,string sourceId)
        {
            // The delegate orders its parameters as (funcId, ds, executeType, ...), unlike this
            // method, so the BeginInvoke arguments are reordered to match. No callback is given,
            // so the recipient list is lost.
            AsyncExecute ax = new AsyncExecute(Execute);
            ax.BeginInvoke(funcId, ds, executeType, dutyUserId, sourceId, null, null);
        }
        /// <summary>
        /// 获得提醒配置信息
        /// </summary>
        /// <returns></returns>
        List<CircleRemindConfig> GetRemindInfoList()
        {
            RemindConfigManager manager = new RemindConfigManager();
            return manager.GetRemindConfigList();
        }
        /// <summary>
        /// 获得非循环提醒配置信息
        /// </summary>
        /// <param name="funcId"></param>
        /// <param name="execType"></param>
        /// <returns></returns>
        List<CircleRemindConfig> GetNonCircleRemindInfoList(int funcId, string execType)
        {
            RemindConfigManager manager = new RemindConfigManager();
            return manager.GetNonCircleRemindConfigList(funcId, execType);
        }

        /// <summary>
        /// Runs Work on a thread-pool thread without waiting; nothing is returned to the caller.
        /// </summary>
        void AsyncDoWork(IDowork doWork, int funcId, DataRow row)
        {
            if (doWork != null)
            {
                AsyncDoWork ax = new AsyncDoWork(doWork.Work);
                ax.BeginInvoke(funcId,row,null,null);
            }
        }
        /// <summary>
        /// 获得业务数据
        /// </summary>
        /// <param name="funcId"></param>
        /// <param name="sourceId"></param>
        /// <returns></returns>
        DataSet GetBusinessData(int funcId, string sourceId)
        {
            BusinessDataDAL dal = new BusinessDataDAL();
            return dal.GetBusinessData(funcId, sourceId);
        }
        /// <summary>
        /// Returns the Key of the first pair whose Value equals value. A null value returns ""
        /// before the list is read, and a value with no match also ends as "" because First throws
        /// and the catch leaves result empty.
        /// </summary>
        public string GetKey(string value, List<KeyValuePair<string, string>> list)
        {
            string result = string.Empty;
            if (value == null)
            {
                return "";
            }
            try
            {
                result = list.Where(dr => dr.Value == value).Select(dr => dr.Key).First();
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
