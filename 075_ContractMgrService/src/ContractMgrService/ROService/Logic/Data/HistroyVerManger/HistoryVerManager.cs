/*
 * Writes a revision-log row for a business record when a save changes its master data. A caller
 * sets FunId, KeyFieldVal, Connection, Transaction, OldBD (the record before the save),
 * NewMainData (the new master row as XML) and UserId, then calls Save. Save first compares old and
 * new master rows into an XML diff. Only when a field changed does it create LogRE<funId> if
 * needed, optionally snapshot the old data, look up the user's name and insert the row. Every
 * command runs on the caller's connection and transaction, so the log entry commits or rolls back
 * with the save itself.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Data;
using System.IO;

using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.BL.ROService.FileServer;

namespace ContractMgrService.ROService.Logic.Data.HistroyVerManger
{
    class HistoryVerManager
    {
        /// <summary>
        /// Created by DataAccessCreator in the constructor and used only to build commands bound to
        /// the caller's connection.
        /// </summary>
        private IEMDataAccess dataAccess;
        private int funId;
        private string keyFieldVal;
        private DbConnection connection;
        private DbTransaction transaction;
        private BusinessData oldBD;
        private string newMainData;
        private string userId;

        /// <summary>
        /// Filled from the employee table inside Save and written to the Revisor column.
        /// </summary>
        private string UserName;
        /// <summary>
        /// Set by HasLogTable; the &amp;&amp; in Save calls HasLogTable first on every changed
        /// save, so the insert always has a table name.
        /// </summary>
        private string tableName;
        /// <summary>
        /// Holds the diff XML built by GetMasterDiff and is written to the MasterDiff column.
        /// </summary>
        private string masterDiff;
        public HistoryVerManager()
        {
            dataAccess = ContractMgrService.ROService.Common.DataAccessCreator.Create();
        }
        public int FunId
        {
            get { return funId; }
            set { funId = value; }
        }
        public string KeyFieldVal
        {
            get { return keyFieldVal; }
            set { keyFieldVal = value; }
        }
        public DbConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }
        public DbTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }
        public BusinessData OldBD
        {
            get { return oldBD; }
            set { oldBD = value; }
        }
        public string NewMainData
        {
            get { return newMainData; }
            set { newMainData = value; }
        }
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public string MasterDiff
        {
            get { return masterDiff; }
            set { masterDiff = value; }
        }

        public void Save()
        {
            // The diff comes first because it decides whether anything is logged: with no counted
            // change nothing at all is written.
            bool hasChange = GetMasterDiff();

            if (hasChange)
            {
                string masterContent = string.Empty, detailContent = string.Empty;
                // HasLogTable always returns true after creating the table if needed, so the
                // snapshot depends only on CheckIsSave. When that is false, MasterContent and
                // DetailContent stay empty strings and only the diff is logged.
                if (HasLogTable() && CheckIsSave())
                {
                    //为了考虑系统的兼容性(oldBD.ToMainDataXml()二进制导致在IE中打开乱码)
                    masterContent = DSXmlConvertor.GetXmlFromDS(oldBD.MainDataSet);
                    // Detail tables are serialized only for modules whose cached InputMode is
                    // 主从模式; other modules log an empty DetailContent.
                    if (new MinoLix.DataCache.DataCacheFactory().EMDataCache.SysModuleList.FindFirst("FunctionID", funId).InputMode == "主从模式")
                    {
                        detailContent = DataSetCollectionSerializer.ToDetailTableXml(oldBD.DetailDataSets);
                    }
                }
                UserName = GetUserName();
                // Each log row gets a new GUID as its ID and the server's local time as
                // LogDateTime.
                DateTime dt = DateTime.Now;
                string id = System.Guid.NewGuid().ToString();
                string insertSql = MinoLix.Util.Str.SqlUtil.GetInsertsql(tableName, "ID,SourceKeyID,MasterContent,DetailContent,RevisorID,Revisor,MasterDiff,LogDateTime", "@id,@SourceKeyID,@MasterContent,@DetailContent,@RevisorID,@Revisor,@MasterDiff,@LogDateTime");
                EMParameterList p = new EMParameterList();
                p.Add("@id", id);
                p.Add("@SourceKeyID", keyFieldVal);
                p.Add("@MasterContent", masterContent);
                p.Add("@DetailContent", detailContent);
                p.Add("@RevisorID", userId);
                p.Add("@Revisor", UserName);
                p.Add("@MasterDiff", masterDiff);
                p.Add("@LogDateTime", dt);
                // The insert is bound to the caller's transaction, so the log row commits or rolls
                // back with the record's own save.
                DbCommand cmd = dataAccess.GetDbCommand(connection, insertSql, p);
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Compares only the first row of the first table on each side, column by column in the old
        /// table's order, and skips columns missing from the new table. Each differing non-binary
        /// field adds a Diff element. For example, a decimal column Price changed from 10 to 12.5
        /// adds
        /// &lt;Diff&gt;&lt;FieldName&gt;Price&lt;/FieldName&gt;&lt;FieldOldValue&gt;10&lt;/FieldOldValue&gt;&lt;FieldNewValue&gt;12.5&lt;/FieldNewValue&gt;&lt;/Diff&gt;.
        /// Returns true when at least one element was added.
        /// </summary>
        private bool GetMasterDiff()
        {
            // This local shadows the newMainData field: the field holds the XML text, the local
            // its parsed DataSet.
            DataSet newMainData = DSXmlConvertor.GetDSFromXml(this.newMainData);
            DataTable oldTable = oldBD.MainDataSet.Tables[0];
            DataTable newTable = newMainData.Tables[0];

            StringBuilder sb = new StringBuilder();

            int k = 0;
            // Both tables need at least one row, or Rows[0] throws.
            DataRow newRow = newTable.Rows[0];
            DataRow oldRow = oldTable.Rows[0];
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><root>\r\n");
            for (int i = 0; i <= oldTable.Columns.Count - 1; i++)
            {
                //只判断两个文件夹中都包含的列
                if (newTable.Columns.Contains(oldTable.Columns[i].Caption))
                {
                    // Non-binary columns always pass this test. A binary column passes only when
                    // its new value is not null.
                    if (!(oldRow[i] is System.Byte[]) || oldRow[i].Equals(System.DBNull.Value) || !newRow[oldTable.Columns[i].Caption].Equals(System.DBNull.Value))
                    {
                        // Binary columns never enter the diff text. FileVersionManager saves a
                        // version of the file column, keyed by the module's cached key field name,
                        // whether or not the bytes differ. k is not incremented, so a file column
                        // alone never makes Save write a log row.
                        if (oldRow[i] is System.Byte[])
                        {
                            string keyField = new MinoLix.DataCache.DataCacheFactory().EMDataCache.SysModuleList.FindFirst("FunctionID", funId).KeyFieldName;
                            FileVersionManager fvm = new FileVersionManager();
                            fvm.SaveVersion(this.funId,this.connection, this.transaction, oldTable.Columns[i].Caption, this.oldBD.MainDataSet.DataSetName, keyField, this.keyFieldVal, this.userId);
                        }
                        else
                        {
                            // Nulls become empty strings on both sides, so null and empty text
                            // compare equal.
                            string oValue;
                            if (oldRow[i] == System.DBNull.Value)
                            { oValue = ""; }
                            else
                            { oValue = oldRow[i].ToString(); }

                            string nValue;
                            if (newRow[oldTable.Columns[i].Caption] == System.DBNull.Value)
                            { nValue = ""; }
                            else
                            { nValue = newRow[oldTable.Columns[i].Caption].ToString(); }

                            bool v = true;
                            // Switches on the lower-cased CLR type name of the old column.
                            // "datetime" compares dates, "decimal" and "double" compare
                            // numerically, and anything else compares as text.
                            switch (oldTable.Columns[i].DataType.Name.ToLower())
                            {
                                case "datetime":
                                    {
                                        DateTime oDT;
                                        DateTime nDT;
                                        if (oValue != "")
                                        {
                                            oDT = DateTime.Parse(oValue);
                                        }
                                        else
                                        {
                                            // An empty date counts as 1900-1-1, so null versus
                                            // 1900-01-01 is not reported as a change.
                                            oDT = DateTime.Parse("1900-1-1");
                                        }
                                        if (nValue != "")
                                        {
                                            nDT = DateTime.Parse(nValue);
                                        }
                                        else
                                        {
                                            nDT = DateTime.Parse("1900-1-1");
                                        }

                                        if (nDT != oDT)
                                        {
                                            v = false;
                                        }
                                        break;
                                    }
                                case "decimal":
                                case "double":
                                case "int":
                                    {
                                        decimal o;
                                        decimal n;
                                        if (oValue != "")
                                        {
                                            o = decimal.Parse(oValue);
                                        }
                                        else
                                        {
                                            o = 0;
                                        }

                                        // An empty old value, and an empty or "NaN" new value,
                                        // count as 0. So old null and new 0 are equal, and old 5
                                        // and new 5.00 are equal because the comparison is
                                        // numeric.
                                        if ((nValue != "") && (nValue != "NaN"))
                                        {
                                            n = decimal.Parse(nValue);
                                        }
                                        else
                                        {
                                            n = 0;
                                        }

                                        if ((n - o) != 0)
                                        {
                                            v = false;
                                        }
                                        break;
                                    }

                                default:
                                    {
                                        // Case is ignored, so changing "abc" to "ABC" is not
                                        // recorded.
                                        if (oValue.ToLower() != nValue.ToLower())
                                        {
                                            v = false;
                                        }
                                        break;
                                    }
                            }

                            if (!v)
                            {
                                sb.Append("<Diff><FieldName>" + oldTable.Columns[i].Caption + "</FieldName>");
                                // SecurityElement.Escape replaces XML special characters in the
                                // values so the diff text stays well-formed XML.
                                sb.Append("<FieldOldValue>" + System.Security.SecurityElement.Escape(oValue) + "</FieldOldValue>");
                                sb.Append("<FieldNewValue>" + System.Security.SecurityElement.Escape(nValue) + "</FieldNewValue></Diff>");

                                k++;
                            }
                        }
                    }
                }
            }
            sb.Append("</root>");
            // With no difference MasterDiff keeps its previous value; Save then writes nothing
            // anyway.
            if (k > 0)
            {
                MasterDiff = sb.ToString();
            }

            return k > 0;
        }
        /// <summary>
        /// Reads the module's 保留记录版本 flag from SysModuleList for this function number. A database
        /// null counts as false; otherwise the value is cast to bool.
        /// </summary>
        private bool CheckIsSave()
        {
            string selSql = MinoLix.Util.Str.SqlUtil.GetSelSql("保留记录版本", "SysModuleList", "功能编号=" + funId);
            object obj = CmdCreate(selSql).ExecuteScalar();
            return obj != DBNull.Value && (bool)obj;
        }
        /// <summary>
        /// Creates LogRE&lt;funId&gt; (funId 305 gives LogRE305) only when sysobjects shows no user
        /// table of that name, then always returns true. The DDL uses the GeneralBH user-defined
        /// type, so that type must exist in the database for the create to succeed.
        /// </summary>
        private bool HasLogTable()
        {
            tableName = "LogRE" + funId;
            string createSql1 = "if not exists( select id from dbo.sysobjects where id = object_id(N'[dbo].["+ tableName +"]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)";
            string createSql = createSql1 + "CREATE TABLE [dbo].["+ tableName +"] (\r\n\t                            [ID] [nvarchar] (50) COLLATE Chinese_PRC_CI_AS NOT NULL ,\r\n\t                            [SourceKeyID] [GeneralBH] NOT NULL ,\r\n\t                            [MasterContent] [text] COLLATE Chinese_PRC_CI_AS NULL ,\r\n\t                            [DetailContent] [text] COLLATE Chinese_PRC_CI_AS NULL ,\r\n\t                            [RevisorID] [GeneralBH] NULL ,\r\n\t                            [Revisor] [GeneralBH] NULL ,\r\n\t                            [MasterDiff] [text] COLLATE Chinese_PRC_CI_AS NULL ,\r\n\t                            [LogDateTime] [datetime] NULL \r\n                            ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
            CmdCreate(createSql).ExecuteNonQuery();
            return true;
        }
        /// <summary>
        /// Looks up 姓名 in 员工表 by employee number, sending an empty string when userId is null.
        /// </summary>
        private string GetUserName()
        {
            string selSql = MinoLix.Util.Str.SqlUtil.GetSelSql("姓名", "员工表", "员工编号=@userId");
            DbCommand cmd = CmdCreate(selSql);
            DbParameter para = cmd.CreateParameter();
            para.ParameterName = "@userId";
            para.Value = (object)userId ?? string.Empty;
            cmd.Parameters.Add(para);
            return cmd.ExecuteScalar().ToString();
        }
        /// <summary>
        /// Every helper query goes through here, so it runs inside the caller's transaction and
        /// sees the save's uncommitted changes.
        /// </summary>
        private DbCommand CmdCreate(string sql)
        {
            DbCommand cmd = dataAccess.GetDbCommand(connection);
            cmd.Transaction = transaction;
            cmd.CommandText = sql;
            cmd.CommandType = CommandType.Text;
            return cmd;
        }
    }
}
