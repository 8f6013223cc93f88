/*
 * Inserts reminder messages. WriteRemindInfoTable writes an entry to 提醒信息表, and
 * WriteRemindInfoBufferTable writes one with a scheduled remind time to 提醒信息缓冲表. Each call
 * generates a new GUID as the row key and stamps the registration date with the local
 * DateTime.Now. Both methods rebuild ParamList from scratch and report success only when at least
 * one row was affected.
 */
using System;
using MinoLix.DA;
using System.Data;

namespace MinoLix.Remind.DAL
{
    /// <summary>
    /// 提醒信息DAL
    /// </summary>
    public class RemindDAL : DAOBase
    {
        /// <summary>
        /// 写提醒信息表
        /// </summary>
        /// <returns>成功(true)/失败(false)</returns>
        public bool WriteRemindInfoTable(string message, int funcId, string sourceId, string remindUserId, bool isSendEmail, bool isSendHandphone, string dutyUserId, string MessageTitle, string RemindType, string ApproveRecordID)
        {
            string sql = @"insert into 提醒信息表 (编号,提醒主题,来源编号,功能编号,被提醒人编号,责任人,登记日期,提醒内容,提醒类别,可以手动删除,发邮件提醒,发短信提醒,是否已发邮件,是否已发短信,是否已读,发起记录编号) values (@编号,@提醒主题,@来源编号,@功能编号,@被提醒人编号,@责任人,@登记日期,@提醒内容,@提醒类别,@可以手动删除,@发邮件提醒,@发短信提醒,@是否已发邮件,@是否已发短信,@是否已读,@发起记录编号)";

            ParamList.Clear();
            ParamList.Add("@编号", System.Guid.NewGuid().ToString());
            ParamList.Add("@提醒主题", MessageTitle);
            ParamList.Add("@来源编号", sourceId);
            ParamList.Add("@功能编号", funcId);
            ParamList.Add("@被提醒人编号", remindUserId);
            ParamList.Add("@责任人", dutyUserId);
            ParamList.Add("@登记日期", System.DateTime.Now);
            ParamList.Add("@提醒内容", message);
            ParamList.Add("@提醒类别", RemindType);
            // RemindType must not be null, because LastIndexOf is called on it. Whichever of the
            // three branches matches, true is bound for 可以手动删除, so a type containing "提醒", one
            // containing "回复" and any other type all get the same value.
            if (RemindType.LastIndexOf("提醒") >= 0)
            {
                ParamList.Add("@可以手动删除", true);
            }
            else if (RemindType.LastIndexOf("回复") >= 0)
            {
                ParamList.Add("@可以手动删除", true);
            }
            else
            {
                ParamList.Add("@可以手动删除", true);
            }
            ParamList.Add("@发邮件提醒", isSendEmail);
            ParamList.Add("@发短信提醒", isSendHandphone);
            // New messages start as not sent by email, not sent by SMS and unread, whatever
            // isSendEmail and isSendHandphone say.
            ParamList.Add("@是否已发邮件", false);
            ParamList.Add("@是否已发短信", false);
            ParamList.Add("@是否已读", false);
            ParamList.Add("@发起记录编号", ApproveRecordID);

            // The affected-row count becomes a bool: one inserted row gives true, zero gives
            // false.
            return DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0;
        }

        /// <summary>
        /// 写提醒信息缓冲表
        /// </summary>
        /// <returns>成功(true)/失败(false)</returns>
        public bool WriteRemindInfoBufferTable(string message, int funcId, string sourceId, DateTime remindTime, string remindUserId, bool isSendEmail, bool isSendHandphone, string dutyUserId)
        {
            // A buffer row also carries 提醒时间, the moment the reminder is due, taken from the
            // remindTime argument.
            string sql = @"insert into 提醒信息缓冲表 (编号,提醒主题,来源编号,功能编号,提醒时间,被提醒人编号,责任人,登记日期,提醒内容,提醒类别,可以手动删除,发邮件提醒,发短信提醒) values (@编号,@提醒主题,@来源编号,@功能编号,@提醒时间,@被提醒人编号,@责任人,@登记日期,@提醒内容,@提醒类别,@可以手动删除,@发邮件提醒,@发短信提醒)";

            ParamList.Clear();
            ParamList.Add("@编号", System.Guid.NewGuid().ToString());
            // The message text fills both the subject column here and the content column below.
            ParamList.Add("@提醒主题", message);
            ParamList.Add("@来源编号", sourceId);
            ParamList.Add("@功能编号", funcId);
            ParamList.Add("@被提醒人编号", remindUserId);
            ParamList.Add("@责任人", dutyUserId);
            ParamList.Add("@登记日期", System.DateTime.Now);
            ParamList.Add("@提醒时间", remindTime);
            ParamList.Add("@提醒内容", message);
            // The category is fixed rather than taken from a parameter.
            ParamList.Add("@提醒类别", "协同提醒");
            ParamList.Add("@可以手动删除", true);
            ParamList.Add("@发邮件提醒", isSendEmail);
            ParamList.Add("@发短信提醒", isSendHandphone);
            ParamList.Add("@是否已发邮件", false);
            ParamList.Add("@是否已发短信", false);
            ParamList.Add("@发起记录编号", false);
            ParamList.Add("@是否已读", false);

            return DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0;
        }
    }
}
