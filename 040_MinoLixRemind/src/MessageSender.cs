/*
 * Sends a reminder to each recipient of a config by writing rows through RemindDAL.
 * AttachRemindUser builds the recipients from the config's RemindUserList plus people taken from
 * the data row. These are the duty, handling and share person columns when their flags are on and
 * the columns exist, and the employee ids in fields named by RemindUserFieldList that EmployeeDAO
 * finds. Send writes each distinct user to the remind info table; for circular reminders it skips
 * users already in the history and writes history when asked. SendToBuffer writes to the buffer
 * table at the config's RemindDateTime and stores the distinct list back on the config.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using MinoLix.BaseBusiness;
using MinoLix.Remind.DAL;
using MinoLix.Util.Collection;
using MinoLix.Util.DS;

namespace MinoLix.Remind
{
    /// <summary>
    /// 消息发送
    /// </summary>
    public class MessageSender
    {
        /// <summary>
        /// 写入提醒信息表,返回已发送的用户列表
        /// </summary>
        public List<string> Send(CircleRemindConfig config, int funcId, string sourceId, string message, DataRow row, string dutyUserId, string MessageTitle, string RemindType, string ApproveRecordID)
        {
            List<string> sentUserList = new List<string>();
            // This is null only when config is null. With no row, it is the config's own list.
            List<string> remindUserList = AttachRemindUser(config, row);
            if (remindUserList != null)
            {
                // The merged list is de-duplicated, so one user gets one message even when they
                // appear both as a named user and as a duty, handling or sharing person. It is
                // kept off the config, so the next record starts from the rule's own recipients.
                RemindDAL dal = new RemindDAL();
                foreach (string userId in CollectionUtil.GetDistinceItemList(remindUserList))
                {
                    if (string.IsNullOrEmpty(userId))
                    {
                        continue;
                    }

                    //循环提醒时,已发送过的不再发送
                    if (config.IsCircleRemind && CheckCurrentIsSend(config, sourceId, userId))
                    {
                        continue;
                    }

                    // Only writes that return true count as sent and get a history row.
                    bool isWritten = dal.WriteRemindInfoTable(message, funcId, sourceId, userId, config.IsSendEMail, config.IsSendMobilePhone, dutyUserId, MessageTitle, RemindType, ApproveRecordID);
                    if (isWritten)
                    {
                        sentUserList.Add(userId);
                        if (config.IsWriteRemindHistory)
                        {
                            // History is written only when the internal IsWriteRemindHistory flag
                            // is on.
                            SetSendRemindHistory(funcId, sourceId, userId, config.ConfigId);
                        }
                    }
                }
            }

            return sentUserList;
        }

        /// <summary>
        /// 写入提醒信息缓冲表,返回已写入的用户列表
        /// </summary>
        public List<string> SendToBuffer(BusinessActivity config, int funcId, string sourceId, string message, DataRow row)
        {
            List<string> sentUserList = new List<string>();
            List<string> remindUserList = AttachRemindUser(config, row);
            if (remindUserList != null)
            {
                // Unlike Send, this overwrites config.RemindUserList, so a later call with the
                // same config starts from the list merged here, including this row's people.
                config.RemindUserList = CollectionUtil.GetDistinceItemList(remindUserList).ToList();
                RemindDAL dal = new RemindDAL();
                foreach (string userId in config.RemindUserList)
                {
                    // The last argument is always the fixed value "Admin".
                    bool isWritten = dal.WriteRemindInfoBufferTable(message, funcId, sourceId, config.RemindDateTime, userId, config.IsSendEMail, config.IsSendMobilePhone, "Admin");
                    if (isWritten)
                    {
                        sentUserList.Add(userId);
                    }
                }
            }

            return sentUserList;
        }

        /// <summary>
        /// 根据配置和数据行合并所有需要提醒的用户
        /// </summary>
        private List<string> AttachRemindUser(EMRemindConfig config, DataRow row)
        {
            // These checks read only the row, so they are safe to run before the null check on
            // config.
            bool hasDutyUser = IsExistsField(config, row, "责任人");
            bool hasHandleUser = IsExistsField(config, row, "经手人编号");
            bool hasShareUser = IsExistsField(config, row, "共享人编号");
            List<string> userList = new List<string>();

            if (config == null)
            {
                return null;
            }

            if (row == null)
            {
                // With no row, the config's own list is returned as it is, and no field-based
                // recipients are added.
                return config.RemindUserList;
            }

            if (config.RemindUserList != null)
            {
                // ToList copies the list, so the additions below do not change the config.
                userList = config.RemindUserList.ToList();
            }

            if (config.IsRemindDutyUser && hasDutyUser)
            {
                string dutyUser = row["责任人"].ToString();
                // The row's value is merged in even when it is empty, and Send later skips empty
                // ids.
                userList = CollectionUtil.Merge(new List<string> { dutyUser }, userList).ToList();
            }

            if (config.IsRemindHandleUser && hasHandleUser)
            {
                string handleUser = row["经手人编号"].ToString();
                userList = CollectionUtil.Merge(new List<string> { handleUser }, userList).ToList();
            }

            if (hasShareUser && config.IsRemindShareUser)
            {
                // The share column holds a comma list of ids.
                ICollection<string> shareUserList = row["共享人编号"].ToString().GetSplitStringList(',');
                userList = CollectionUtil.Merge(shareUserList, userList).ToList();
            }

            if (!string.IsNullOrEmpty(config.RemindUserFieldList))
            {
                EmployeeDAO employeeDao = new EmployeeDAO();
                string[] fieldList = config.RemindUserFieldList.Split(',');
                foreach (string field in fieldList)
                {
                    // Field names that are not row columns are skipped.
                    if (!row.Table.Columns.Contains(field))
                    {
                        continue;
                    }

                    string fieldValue = row[field].ToString();
                    if (string.IsNullOrEmpty(fieldValue))
                    {
                        continue;
                    }

                    // Each id is checked with its own query. For "E1,E2" where only E1 is an
                    // employee, only E1 is added. Ids are added without removing repeats, and Send
                    // removes them.
                    foreach (string empId in fieldValue.Split(','))
                    {
                        //只添加存在的员工
                        if (!DataSetUtil.IsEmptyRows(employeeDao.GetEmpInfoById(empId)))
                        {
                            userList.Add(empId);
                        }
                    }
                }
            }

            return userList;
        }

        /// <summary>
        /// 判断数据行中是否存在字段
        /// </summary>
        private bool IsExistsField(EMRemindConfig config, DataRow row, string fieldName)
        {
            return row != null && row.Table.Columns.Contains(fieldName);
        }

        /// <summary>
        /// 写入提醒历史
        /// </summary>
        private void SetSendRemindHistory(int funcId, string sourceId, string remindUserId, string configId)
        {
            RemindHistoryDAL historyDal = new RemindHistoryDAL();
            historyDal.WriteRemindHistory(funcId, sourceId, remindUserId, configId);
        }

        /// <summary>
        /// 判断是否已发送过
        /// </summary>
        private bool CheckCurrentIsSend(CircleRemindConfig config, string sourceId, string remindUserId)
        {
            RemindHistoryDAL historyDal = new RemindHistoryDAL();
            // Repeat mode picks the IsExists overload that also takes the current time.
            if (config.IsRepeartRemind)
            {
                return historyDal.IsExists(config.ConfigId, config.FuncId, sourceId, remindUserId, DateTime.Now);
            }

            return historyDal.IsExists(config.ConfigId, config.FuncId, sourceId, remindUserId);
        }
    }
}
