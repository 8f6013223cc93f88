/*
 * Keeps reminder rows for one source record and function number in memory and writes reminder
 * changes back through an ADO.NET adapter. Constructors load the matching rows of the reminder
 * table into remindDataSet, or only its columns. The AddRemind overloads append one row per
 * remindee, and the RemoveRemind overloads mark matching loaded rows deleted. Each then calls
 * Update on a SqlDataAdapter whose commands a SqlCommandBuilder generates. The parameterless
 * AddRemind and RemoveRemind read the values stored by the constructors, while DeleteRemind and
 * GetRemindInfoByKey go straight to the database.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using System.Data.SqlClient;
using MinoLix.Util.DS;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;

using MinoLix.Common;
namespace MinoLix.Remind.RemindDal
{
    public class BaseRemind : DAOBase
    {
        protected string code;
        protected string remindSubject;
        protected string sourceID;
        protected int funCode;
        protected string[] remindeeID;
        protected string principal;
        protected string content;
        protected string remindType;

        /// <summary>
        /// Working copy of reminder rows; Add and Remove calls edit it, and Update persists every
        /// pending change it holds, so edits left by one call are sent by the next.
        /// </summary>
        protected DataSet remindDataSet;
        private IEMDataAccess dataAccessIntf;

        public BaseRemind(string sourceID
                        , int funCode
                        , string[] remindeeID
                        , string principal)
        {
            dataAccessIntf = this.DaoService;
            EMParameterList pList = new EMParameterList();
            pList.Add("@功能编号", funCode);
            pList.Add("@来源编号", sourceID);
            // Only rows for this source and function are loaded, so the parameterless RemoveRemind
            // can only delete among them.
            string sSql = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            remindDataSet = dataAccessIntf.GetDBDataSet(sSql, pList);
            this.sourceID = sourceID;
            this.funCode = funCode;
            this.remindeeID = remindeeID;
            this.principal = principal;
        }

        public BaseRemind(string sourceID
                        , int funCode
                        , string[] remindeeID
                        , string principal
                        , string remindSubject
                        ,string content
                        ,string remindType)
        {
            dataAccessIntf = this.DaoService;
            EMParameterList pList = new EMParameterList();
            pList.Add("@功能编号", funCode);
            pList.Add("@来源编号", sourceID);
            string sSql = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            remindDataSet = dataAccessIntf.GetDBDataSet(sSql, pList);
            this.sourceID = sourceID;
            this.funCode = funCode;
            this.remindeeID = remindeeID;
            this.principal = principal;
            // These three fields feed the parameterless AddRemind; with the four-argument
            // constructor they stay null.
            this.remindSubject = remindSubject;
            this.content = content;
            this.remindType = remindType;
        }

        /// <summary>
        /// Replaces remindDataSet with a fresh load, dropping any unsaved edits it held.
        /// </summary>
        private void GetRemindDs(string sourceId, int funId)
        {
            EMParameterList pList = new EMParameterList();
            pList.Add("@功能编号", funId);
            pList.Add("@来源编号", sourceId);
            string sSql = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            remindDataSet = dataAccessIntf.GetDBDataSet(sSql, pList);
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside the quoted literal of a DataTable.Select
        /// filter: a'b becomes a''b. Null stays null, which concatenates as an empty string.
        /// </summary>
        private static string EscapeFilter(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public BaseRemind()
        {
            dataAccessIntf = this.DaoService;
            // The always-false condition loads no rows but gives the table its columns, so NewRow
            // in the AddRemind overloads has every field to fill.
            string sSql = SqlUtil.GetSelSql("*", "提醒信息表", "1<>1");
            remindDataSet = dataAccessIntf.GetDBDataSet(sSql, null);
        }

        public bool AddRemind(string remindSubject
                            , string sourceID
                            , int funCode
                            , string[] remindeeID
                            , string principal
                            , string remindType
                            , object deleteManually
                            , object mail
                            , object message
                            , object mailSended
                            , object messageSended)
        {
            // This overload takes no content argument and stores an empty content string.
            string content = "";

            EMParameterList pList = new EMParameterList();
            string sSql = SqlUtil.GetSelSql("*", "提醒信息表", "1<>1");
            // SqlCommandBuilder derives insert, update and delete statements from the adapter's
            // SelectCommand when Update runs. The select set just below therefore only has to name
            // the table and columns, and its where clause loads nothing here.
            SqlDataAdapter sda = dataAccessIntf.GetDBDataAdapter() as SqlDataAdapter;
            SqlCommandBuilder scb = new SqlCommandBuilder(sda);
            sda.SelectCommand = dataAccessIntf.GetDbCommand(sSql, pList) as SqlCommand;
            foreach (string remindee in remindeeID)
            {
                DataRow row = remindDataSet.Tables[0].NewRow();

                // Each remindee gets its own row with a fresh GUID key, so repeating a remindee in
                // the array adds duplicate reminders rather than failing.
                row["编号"] = Guid.NewGuid().ToString();
                row["提醒主题"] = remindSubject;
                row["来源编号"] = sourceID;
                row["功能编号"] = funCode;
                row["被提醒人编号"] = remindee;
                row["责任人"] = principal;
                row["登记日期"] = DateTime.Now;
                row["提醒内容"] = content;
                row["提醒类别"] = remindType;

                // A null argument leaves the column at its default; any non-null value is stored
                // as given.
                if (deleteManually != null)
                {
                    row["可以手动删除"] = deleteManually;
                }

                if (mail != null)
                {
                    row["发邮件提醒"] = mail;
                }

                if (message != null)
                {
                    row["发短信提醒"] = message;
                }

                if (mailSended != null)
                {
                    row["是否已发邮件"] = mailSended;
                }

                if (messageSended != null)
                {
                    row["是否已发短信"] = messageSended;
                }

                remindDataSet.Tables[0].Rows.Add(row);
            }

            // Update sends every pending change in remindDataSet, not only the rows just added.
            // Two remindees give 2 and true; an empty array gives false unless other changes were
            // pending.
            int iCount = sda.Update(remindDataSet);
            if (iCount == 0)
                return false;
            else
                return true;
        }

        public bool AddRemind(string remindSubject
                        , string sourceID
                        , int funCode
                        , string[] remindeeID
                        , string principal
                        , string content
                        , string remindType
                        , object deleteManually
                        , object mail
                        , object message
                        , object mailSended
                        , object messageSended)
        {
            EMParameterList pList = new EMParameterList();
            string sSql = SqlUtil.GetSelSql("*", "提醒信息表", "1<>1");
            SqlDataAdapter sda = dataAccessIntf.GetDBDataAdapter() as SqlDataAdapter;
            SqlCommandBuilder scb = new SqlCommandBuilder(sda);
            sda.SelectCommand = dataAccessIntf.GetDbCommand(sSql, pList) as SqlCommand;
            foreach (string remindee in remindeeID)
            {
                DataRow row = remindDataSet.Tables[0].NewRow();

                row["编号"] = Guid.NewGuid().ToString();
                row["提醒主题"] = remindSubject;
                row["来源编号"] = sourceID;
                row["功能编号"] = funCode;
                row["被提醒人编号"] = remindee;
                row["责任人"] = principal;
                row["登记日期"] = DateTime.Now;
                // Apart from content coming from the caller, this overload matches the one above.
                row["提醒内容"] = content;
                row["提醒类别"] = remindType;

                if (deleteManually != null)
                {
                    row["可以手动删除"] = deleteManually;
                }

                if (mail != null)
                {
                    row["发邮件提醒"] = mail;
                }

                if (message != null)
                {
                    row["发短信提醒"] = message;
                }

                if (mailSended != null)
                {
                    row["是否已发邮件"] = mailSended;
                }

                if (messageSended != null)
                {
                    row["是否已发短信"] = messageSended;
                }

                remindDataSet.Tables[0].Rows.Add(row);
            }

            int iCount = sda.Update(remindDataSet);
            if (iCount == 0)
                return false;
            else
                return true;

        }

        public bool RemoveRemind(string sourceId, int funId, string[] remindeeID, string principal,string remindType)
        {
            bool flag = false;
            try
            {
                // Reloading first limits candidates to rows currently stored for this source and
                // function, and drops any unsaved edits.
                GetRemindDs(sourceId, funId);
                int iCount = 0;
                EMParameterList pList = new EMParameterList();

                pList.Add("@来源编号", sourceId);
                pList.Add("@功能编号", funId);
                string sSql = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
                SqlDataAdapter sda = dataAccessIntf.GetDBDataAdapter() as SqlDataAdapter;
                SqlCommandBuilder scb = new SqlCommandBuilder(sda);
                sda.SelectCommand = dataAccessIntf.GetDbCommand(sSql, pList) as SqlCommand;
                foreach (string remindee in remindeeID)
                {
                    // One filter per remindee matches source, function, remindee, principal and
                    // type. A null remindType compares as an empty string here, while the
                    // parameterless overload matches IS NULL.
                    DataRow[] rows = remindDataSet.Tables[0].Select("来源编号='" + EscapeFilter(sourceId) + "' AND 功能编号=" + funId + " AND 被提醒人编号='" + EscapeFilter(remindee) + "' AND 责任人='" + EscapeFilter(principal) + "' AND 提醒类别='" + EscapeFilter(remindType) + "'");

                    foreach (DataRow row in rows)
                    {
                        row.Delete();
                    }
                }
                iCount = sda.Update(remindDataSet);
                // False both when nothing was deleted and, through the catch, when loading or
                // saving threw; the exception is only logged.
                flag = (iCount == 0 ? false : true);
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return flag;
        }
        /// <summary>
        /// Uses the fields set by the seven-argument constructor; remindSubject, content and
        /// remindType are null after the four-argument one.
        /// </summary>
        public bool AddRemind()
        {
            EMParameterList pList = new EMParameterList();

            pList.Add("@来源编号", sourceID);
            pList.Add("@功能编号", funCode);
            string sSql = SqlUtil.GetSelSql("*", "提醒信息表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            SqlDataAdapter sda = dataAccessIntf.GetDBDataAdapter() as SqlDataAdapter;
            SqlCommandBuilder scb = new SqlCommandBuilder(sda);
            sda.SelectCommand = dataAccessIntf.GetDbCommand(sSql, pList) as SqlCommand;
            foreach (string remindee in remindeeID)
            {
                DataRow row = remindDataSet.Tables[0].NewRow();

                row["编号"] = Guid.NewGuid().ToString();
                row["提醒主题"] = remindSubject;
                row["来源编号"] = sourceID;
                row["功能编号"] = funCode;
                row["被提醒人编号"] = remindee;
                row["责任人"] = principal;
                // Here the date is assigned as text, and the optional flag columns keep their
                // defaults.
                row["登记日期"] = DateTime.Now.ToString();
                row["提醒内容"] = content;
                row["提醒类别"] = remindType;

                remindDataSet.Tables[0].Rows.Add(row);
            }

            int iCount = sda.Update(remindDataSet);
            if (iCount == 0)
                return false;
            else
                return true;
        }
        public bool RemoveRemind()
        {
            int iCount = 0;
            EMParameterList pList = new EMParameterList();
            string sSql = SqlUtil.GetSelSql("*", "提醒信息表", "1=1");
            SqlDataAdapter sda = dataAccessIntf.GetDBDataAdapter() as SqlDataAdapter;
            SqlCommandBuilder scb = new SqlCommandBuilder(sda);
            sda.SelectCommand = dataAccessIntf.GetDbCommand(sSql, pList) as SqlCommand;
            // Deletes only among rows loaded at construction or the last reload; rows stored in
            // the database since then are not seen.
            foreach (string remindee in remindeeID)
            {
                DataRow[] rows = remindDataSet.Tables[0].Select("来源编号='" + EscapeFilter(sourceID) + "' AND 功能编号=" + funCode + " AND 被提醒人编号='" + EscapeFilter(remindee) + "' AND 责任人='" + EscapeFilter(principal) + "' AND " + (remindType == null ? "提醒类别 IS NULL" : "提醒类别='" + EscapeFilter(remindType) + "'"));

                foreach (DataRow row in rows)
                {
                    row.Delete();
                }
            }
            try
            {
                // A failed save is logged and leaves iCount at 0, so the method returns false
                // instead of throwing.
                iCount = sda.Update(remindDataSet);
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            if (iCount == 0)
                return false;
            else
                return true;
        }

        public int DeleteRemind(int funId, string sourceId,string remindMan)
        {
            // Deletes directly in the database for one remindee, whatever the principal or type,
            // and returns the affected row count. remindDataSet is not updated, so its copies of
            // those rows go stale.
            string delete = SqlUtil.GetDelsql("提醒信息表", "功能编号=@funId and 来源编号=@sourceId and 被提醒人编号=@remindMan");
            this.ParamList.Clear();
            this.ParamList.Add("@funId", funId);
            this.ParamList.Add("@sourceId", sourceId);
            this.ParamList.Add("@remindMan", remindMan);
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, delete, this.ParamList);
        }

        /// <summary>
        /// 根据提醒信息GUID删除提醒（一条提醒记录）
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool RemoveRemind(string id)
        {
            EMParameterList pList = new EMParameterList();
            string sSql = SqlUtil.GetSelSql("*", "提醒信息表", "1=1");
            SqlDataAdapter sda = dataAccessIntf.GetDBDataAdapter() as SqlDataAdapter;
            SqlCommandBuilder scb = new SqlCommandBuilder(sda);
            sda.SelectCommand = dataAccessIntf.GetDbCommand(sSql, pList) as SqlCommand;
            DataRow[] rows = remindDataSet.Tables[0].Select("编号='" + EscapeFilter(id) + "'");
            // A row not loaded yet is read from the database; false if it is not there either.
            if (rows.Length == 0)
            {
                EMParameterList idList = new EMParameterList();
                idList.Add("@编号", id);
                // ImportRow keeps the fetched row's Unchanged state, so deleting it below becomes
                // a DELETE on Update rather than a discarded new row.
                foreach (DataRow idRow in dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "提醒信息表", "编号=@编号"), idList).Tables[0].Rows)
                    remindDataSet.Tables[0].ImportRow(idRow);
                rows = remindDataSet.Tables[0].Select("编号='" + EscapeFilter(id) + "'");
                if (rows.Length == 0)
                    return false;
            }
            // Only the first match is deleted; the key is a GUID, so one match is expected.
            rows[0].Delete();
            int iCount = sda.Update(remindDataSet);
            if (iCount == 0)
                return false;
            else
                return true;
        }
        public DataSet GetRemindInfoByKey(string keyVal)
        {
            // Reads the reminder view through DataAccess with the shared ParamList, bypassing
            // remindDataSet, so only saved data is seen.
            string query = "select * from 提醒信息视图 where 编号=@编号";
            this.ParamList.Clear();
            this.ParamList.Add("@编号", keyVal);
            DataSet ds = this.DataAccess.GetDBDataSet(CommandType.Text, query, this.ParamList);
            return ds;
        }
    }
}
