/*
 * Manages sharing one business record with other users. The record is loaded at construction.
 * Share replaces the record's share rows in 共享数据表, moves the 业务共享 reminders from the old sharer
 * list to the new one, and writes the new list back into the record's 共享人编号 field. Both table
 * updates run in one SqlTransaction, which is committed only when each update changes rows. Share
 * edits cooperationHistory, which GetCooperationRecord fills, so that data must be loaded before
 * Share runs. CurrentIsExecutor and PeopdomToClick answer access questions for the current user.
 */
using System;
using System.Text;
using MinoLix.Util.Str;
using System.Data;
using System.Data.SqlClient;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.BusinessCooperation
{
    public class BusinessShare : BusinessBase
    {
        /// <summary>
        /// Snapshot of the shared business record, taken in the constructor. Share first reads its
        /// old 共享人编号 list to remove reminders, then writes the new list into row 0 and saves it.
        /// </summary>
        DataSet originalRecord;

        public BusinessShare(string receivedXML)
            : base(receivedXML)
        {
            originalRecord = GetOriginalRecord();
        }

        private bool Share()
        {
            DBUlity dbUlity = new DBUlity();

            // Splitting and rejoining with commas gives back the same list text, e.g. "u1,u2" ->
            // {"u1","u2"} -> "u1,u2". An empty 共享人编号 gives an empty string, which skips both the
            // new reminders and the new share row.
            string[] strAry = XmlOperator.GetInnerText(xmlDocument, "共享人编号").Split(',');
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < strAry.Length - 1; i++)
            {
                sb.Append(strAry[i] + ",");
            }
            string shareArrayString = sb.Append(strAry[strAry.Length - 1]).ToString();

            // The connection must be open before BeginTransaction is called below.
            SqlConnection conn = (SqlConnection)tempinf.GetDbConn();
            if (conn.State != System.Data.ConnectionState.Open)
                conn.Open();

            string principal = GetPrincipal();

            RemindServer.BaseRemind baseRemind = new RemindServer.BaseRemind();
            // This runs before row 0 of originalRecord is overwritten, so reminders are removed
            // for the previous sharers, not the new ones.
            baseRemind.RemoveRemind(sourceID, funCode, originalRecord.Tables[0].Rows[0]["共享人编号"].ToString().Split(','), principal, "业务共享");
            if (!string.IsNullOrEmpty(shareArrayString))
            {
                string title = dbUlity.GetMainBodyFieldValue(funCode, sourceID);
                baseRemind.AddRemind("数据共享", sourceID, funCode, shareArrayString.Split(','), currentUserID, "业务共享", true);
            }

            SqlDataAdapter cooperationHistoryDataAdapter = (SqlDataAdapter)tempinf.GetDBDataAdapter();
            new SqlCommandBuilder(cooperationHistoryDataAdapter);
            tempParamList.Clear();
            tempParamList.Add("@来源编号", sourceID);
            tempParamList.Add("@功能编号", funCode);

            string cooperationHistorySelSql = SqlUtil.GetSelSql("*", "共享数据表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            SqlCommand cooperationHistorySelCommand = (SqlCommand)tempinf.GetDbCommand(cooperationHistorySelSql, tempParamList);
            cooperationHistoryDataAdapter.SelectCommand = cooperationHistorySelCommand;

            // The share-row update and the record update both belong to this transaction.
            SqlTransaction tran = conn.BeginTransaction();
            cooperationHistorySelCommand.Transaction = tran;

            // Every existing share row is marked deleted, so after Update at most one row remains:
            // the new full list.
            foreach (DataRow row in cooperationHistory.Tables[0].Rows)
            {
                row.Delete();
            }

            if (!string.IsNullOrEmpty(shareArrayString))
            {
                DataRow dr = cooperationHistory.Tables[0].NewRow();
                dr["来源编号"] = sourceID;
                dr["功能编号"] = funCode;

                string moduleName = dbUlity.GetFieldAccordId<string, int>("功能编号", funCode, "sysModuleList", "功能名称");
                dr["来源类型"] = moduleName;
                dr["共享时间"] = DateTime.Now;
                dr["提供人"] = currentUserID;
                dr["责任人"] = principal;
                dr["修改"] = 0;
                dr["共享人编号"] = shareArrayString;
                cooperationHistory.Tables[0].Rows.Add(dr);
            }
            // flag0 is true when the adapter affected any row. Deleting old rows with no new row
            // added also counts.
            bool flag0 = cooperationHistoryDataAdapter.Update(cooperationHistory) != 0;

            string tableName = string.Empty;
            string primaryKeyFieldName = string.Empty;
            GetTableNameAndPrimaryKeyName(out tableName, out primaryKeyFieldName);

            tempParamList.Clear();
            tempParamList.Add("@" + primaryKeyFieldName, primaryKeyFieldName);
            string bodySelSql = SqlUtil.GetSelSql("*", tableName, primaryKeyFieldName + "=@" + primaryKeyFieldName);

            SqlDataAdapter originalRecordDataAdapter = (SqlDataAdapter)tempinf.GetDBDataAdapter();
            new SqlCommandBuilder(originalRecordDataAdapter);
            SqlCommand originalRecordSelCommand = (SqlCommand)tempinf.GetDbCommand(bodySelSql, tempParamList);
            originalRecordSelCommand.Transaction = tran;
            originalRecordDataAdapter.SelectCommand = originalRecordSelCommand;


            originalRecord.Tables[0].Rows[0]["共享人编号"] = shareArrayString;
            bool flag1 = originalRecordDataAdapter.Update(originalRecord) != 0;
            // Commit needs both updates to report changed rows. Otherwise the transaction is
            // rolled back and Share returns false.
            if (flag0 && flag1!=false)
            {
                tran.Commit();
            }
            else
            {
                tran.Rollback();
            }
            if (flag0)
            {
                return flag1;
            }
            else
            {
                return false;
            }
        }

        public override bool ApplyForCooperation()
        {
            return Share();
        }

        public override bool ResponseCooperation()
        {
            return true;
        }

        public override int PeopdomToClick()
        {
            bool flag = false;

            bool flag0 = CurrentUserIsPrincipal();
            // The Admin match is an exact, case-sensitive comparison.
            bool flag1 = currentUserID.Equals("Admin");
            flag = flag0 || flag1;

            if (flag)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Counts share rows whose comma-separated 共享人编号 list contains the current user ID as a
        /// whole entry.
        /// </summary>
        public override bool CurrentIsExecutor()
        {
            // Both the stored list and the searched ID are wrapped in commas. For example, "A1,B2"
            // becomes ",A1,B2,", which matches the pattern "%,B2,%" but would not match "B" or
            // "A".
            bool flag = false;
            tempParamList.Add("@来源编号", sourceID);
            tempParamList.Add("@功能编号", funCode);
            tempParamList.Add("@共享人编号", currentUserID);
            string sql = SqlUtil.GetSelSql("COUNT(*)", "共享数据表", "来源编号=@来源编号 AND 功能编号=@功能编号 AND ',' + 共享人编号 + ',' LIKE '%,' + @共享人编号 + ',%'");
            int record = int.Parse(tempinf.ExecuteScalar(CommandType.Text, sql, tempParamList).ToString());
            if (record > 0)
            {
                flag = true;
            }
            return flag;
        }

        public override string GenerateButton()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool DeleteCooperationRecord()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override DataSet GetCooperationRecord()
        {
            // Clearing first drops parameters left from earlier queries on the shared
            // tempParamList. The result is stored in cooperationHistory, which Share later edits
            // and saves.
            tempParamList.Clear();
            tempParamList.Add("@来源编号", sourceID);
            tempParamList.Add("@功能编号", funCode);

            string cooperationDetailSelSql = SqlUtil.GetSelSql("*", "共享数据表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            cooperationHistory = tempinf.GetDBDataSet(cooperationDetailSelSql, tempParamList);

            return cooperationHistory;
        }

        public override DataSet GetCooperationRecordToDisplay()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
