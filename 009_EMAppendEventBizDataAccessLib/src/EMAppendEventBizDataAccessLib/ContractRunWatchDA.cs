/*
 * Reads and writes the 合同运行监控表 and 运行监控明细表 tables through the inherited DataAccess and one shared
 * ParamList, which each query clears before filling. Caller-supplied column names are checked
 * against a zero-row select of the table before being placed in SQL text, while values always
 * travel as parameters. Inserting a watch row walks a chain of replaced drafts in 合同草案表 to count
 * re-approvals, keeping the running count in the Times field. The two update methods turn a pair
 * of XML documents into a parameterised update.
 */
using System;
using System.Text;
using System.Data;
using System.Xml;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
namespace EMAppendEventBizDataAccessLib
{
    public class ContractRunWatchDA : DAOBase
    {
        /// <summary>
        /// Re-approval counter shared between IntsertIntoWatchTable, which resets it, and the
        /// recursive GetContractDraftIDAuditingTimes, which raises it; it only holds a meaningful
        /// value during one insert.
        /// </summary>
        private int Times = 0;

        /// <summary>
        /// The where clause 1=0 matches no row, so the result carries the table's columns but no
        /// data. It clears ParamList, so callers must fetch columns before adding their own
        /// parameters.
        /// </summary>
        private DataColumnCollection GetTableColumns(string TableName)
        {
            string Sql = SqlUtil.GetSelSql("*", TableName, "1=0");
            ParamList.Clear();
            return DataAccess.GetDBDataSet(CommandType.Text, Sql, ParamList).Tables[0].Columns;
        }

        /// <summary>
        /// Throws when the name is null, empty or not a column of the table; names passed here are
        /// later concatenated into SQL text rather than sent as parameters.
        /// </summary>
        private static void CheckColumnName(DataColumnCollection Columns, string ColumnName)
        {
            if (string.IsNullOrEmpty(ColumnName) || !Columns.Contains(ColumnName))
            {
                throw new Exception("数据传输错误！");
            }
        }

        /// <summary>
        /// Returns 监控编号 of the first row whose FieldName column equals FieldVal; when nothing
        /// matches, Rows[0] throws IndexOutOfRangeException instead of returning null or empty.
        /// </summary>
        public string GetWatchID(string FieldName, object FieldVal)
        {
            CheckColumnName(GetTableColumns("合同运行监控表"), FieldName);
            string Sql = SqlUtil.GetSelSql("监控编号", "合同运行监控表", FieldName + "=@FieldVal");
            ParamList.Clear();
            ParamList.Add("@FieldVal", FieldVal);

            DataSet Ds = DataAccess.GetDBDataSet(CommandType.Text, Sql, ParamList);
            return Ds.Tables[0].Rows[0]["监控编号"].ToString();
        }
        /// <summary>
        /// 更新合同运行监控表
        /// </summary>
        /// <param name="FieldName">被筛选的字段名</param>
        /// <param name="FieldVal">被筛选值</param>
        /// <param name="ModifyTableFieldNameXml">被更新字段名的Xml字符串</param>
        /// <param name="ModifyTableFieldValXml">更新字段值的Xml字符串</param>
        public void UpDateContractRunWatchTable(string FieldName, object FieldVal, string ModifyTableFieldNameXml, string ModifyTableFieldValXml)
        {
            // In each document the first child node is the root and its children are the items;
            // the names document gives one column name per child, in order.
            XmlDocument doc2Name = XmlOperator.Load(ModifyTableFieldNameXml);
            XmlDocument doc2Val = XmlOperator.Load(ModifyTableFieldValXml);

            int NodeCnt1 = doc2Name.ChildNodes[0].ChildNodes.Count;
            int NodeCnt2 = doc2Val.ChildNodes[0].ChildNodes.Count;

            // Every name needs a value, so differing child counts are rejected before any database
            // call.
            if (NodeCnt1 != NodeCnt2)
            {
                throw new Exception("数据传输错误！");
            }

            string[] FieldName2 = new string[NodeCnt1];
            string[] ValName = new string[NodeCnt1];
            string FieldNames = "";
            StringBuilder FiledStr = new StringBuilder();
            // Columns are read before ParamList is filled below, because GetTableColumns clears
            // it.
            DataColumnCollection Columns = GetTableColumns("合同运行监控表");
            CheckColumnName(Columns, FieldName);

            // For names A and B the builder ends as A=@Val0,B=@Val1,; parameter i is always paired
            // with name i.
            for (int i = 0; i < NodeCnt1; i++)
            {
                FieldName2[i] = doc2Name.ChildNodes[0].ChildNodes[i].InnerText;
                CheckColumnName(Columns, FieldName2[i]);
                ValName[i] = "@Val" + i.ToString();
                FiledStr.Append(FieldName2[i] + "=" + ValName[i] + ",");
            }

            // Drops the trailing comma. With no name nodes the builder is empty, Length-1 is -1,
            // and Remove throws ArgumentOutOfRangeException.
            FiledStr.Remove(FiledStr.Length - 1, 1);
            FieldNames = FiledStr.ToString();

            string Sql = SqlUtil.GetUpdatesql("合同运行监控表", FieldNames, FieldName + "=@FieldVal");
            ParamList.Clear();
            ParamList.Add("@FieldVal", FieldVal);

            for (int i = 0; i < NodeCnt1; i++)
            {
                // Each value is fetched from the values document through XmlOperator.GetInnerText
                // keyed by the column name, not by index i.
                object ModifyValue = XmlOperator.GetInnerText(doc2Val, FieldName2[i]);
                ParamList.Add(ValName[i], ModifyValue);
            }

            DataAccess.ExecuteNonQuery(CommandType.Text, Sql, ParamList);
        }

        /// <summary>
        /// Adds a watch row with a fresh GUID key for the current draft; with a null or empty old
        /// ID the stored count stays 0.
        /// </summary>
        public void IntsertIntoWatchTable(object CurrentContractDraftID, string OldContractDraftID)
        {
            Times = 0;
            string FieldName="监控编号,合同草案编号,合同草案重新审批次数";
            string FieldValue="@GUID,@ContractDraftID,@Times";
            string GuidKey=Guid.NewGuid().ToString();
            string Sql = SqlUtil.GetInsertsql("合同运行监控表", FieldName, FieldValue);

            if (!string.IsNullOrEmpty(OldContractDraftID))
            {
                GetContractDraftIDAuditingTimes(OldContractDraftID);
            }

            // Cleared here because the recursive lookup above filled ParamList with its own
            // parameter.
            ParamList.Clear();
            ParamList.Add("@GUID", GuidKey);
            ParamList.Add("@ContractDraftID", CurrentContractDraftID);
            ParamList.Add("@Times", Times);

            DataAccess.ExecuteNonQuery(CommandType.Text, Sql, ParamList);
        }

        /// <summary>
        /// Recursively follows 废弃合同草案编号 links, adding one to Times for each draft in the chain that
        /// has a row.
        /// </summary>
        private void GetContractDraftIDAuditingTimes(string ContractDraftID)
        {
            string Sql=SqlUtil.GetSelSql("废弃合同草案编号","合同草案表","合同草案编号=@ContractDraftID");
            ParamList.Clear();
            ParamList.Add("@ContractDraftID", ContractDraftID);

            DataSet Ds = DataAccess.GetDBDataSet(CommandType.Text, Sql, ParamList);
            // A draft with no row adds nothing and ends the walk.
            if (DataSetUtil.IsEmptyRows(Ds))
            {
                return;
            }

            // Example: if draft A's row names B and B's row has an empty link, A adds 1 and B adds
            // 1, so Times is 2.
            Times = Times + 1;
            string OldContractDraftID = Ds.Tables[0].Rows[0]["废弃合同草案编号"].ToString();
            if (!string.IsNullOrEmpty(OldContractDraftID))
            {
                GetContractDraftIDAuditingTimes(OldContractDraftID);
            }
        }

        /// <summary>
        /// Adds one detail row under WatchID with a fresh GUID key; RequestPrintTime is stored as
        /// the string given.
        /// </summary>
        public void InsertContractRunWatchDetail(string PrintKeyVal, string RequestPrintTime, string WatchID)
        {
            string FieldName = "编号,监控编号,合同用印编号,要求用印时间";
            string FieldValue = "@GUID,@WatchID,@PrintKeyVal,@RequestPrintTime";
            string GuidKey = Guid.NewGuid().ToString();
            string Sql = SqlUtil.GetInsertsql("运行监控明细表", FieldName, FieldValue);

            ParamList.Clear();
            ParamList.Add("@GUID", GuidKey);
            ParamList.Add("@WatchID", WatchID);
            ParamList.Add("@PrintKeyVal", PrintKeyVal);
            ParamList.Add("@RequestPrintTime", RequestPrintTime);

            DataAccess.ExecuteNonQuery(CommandType.Text, Sql, ParamList);
        }

        /// <summary>
        /// Same XML-driven update as UpDateContractRunWatchTable, checking and updating columns of
        /// 运行监控明细表 instead.
        /// </summary>
        public void UpDateContractRunWatchDetail(string FieldName, object FieldVal, string ModifyTableFieldNameXml, string ModifyTableFieldValXml)
        {
            XmlDocument doc2Name = XmlOperator.Load(ModifyTableFieldNameXml);
            XmlDocument doc2Val = XmlOperator.Load(ModifyTableFieldValXml);

            int NodeCnt1 = doc2Name.ChildNodes[0].ChildNodes.Count;
            int NodeCnt2 = doc2Val.ChildNodes[0].ChildNodes.Count;

            if (NodeCnt1 != NodeCnt2)
            {
                throw new Exception("数据传输错误！");
            }

            string[] FieldName2 = new string[NodeCnt1];
            string[] ValName = new string[NodeCnt1];
            string FieldNames = "";
            StringBuilder FiledStr = new StringBuilder();
            DataColumnCollection Columns = GetTableColumns("运行监控明细表");
            CheckColumnName(Columns, FieldName);

            for (int i = 0; i < NodeCnt1; i++)
            {
                FieldName2[i] = doc2Name.ChildNodes[0].ChildNodes[i].InnerText;
                CheckColumnName(Columns, FieldName2[i]);
                ValName[i] = "@Val" + i.ToString();
                FiledStr.Append(FieldName2[i] + "=" + ValName[i] + ",");
            }

            FiledStr.Remove(FiledStr.Length - 1, 1);
            FieldNames = FiledStr.ToString();

            string Sql = SqlUtil.GetUpdatesql("运行监控明细表", FieldNames, FieldName + "=@FieldVal");
            ParamList.Clear();
            ParamList.Add("@FieldVal", FieldVal);

            for (int i = 0; i < NodeCnt1; i++)
            {
                object ModifyValue = XmlOperator.GetInnerText(doc2Val, FieldName2[i]);
                ParamList.Add(ValName[i], ModifyValue);
            }

            DataAccess.ExecuteNonQuery(CommandType.Text, Sql, ParamList);
        }
    }
}
