/*
 * Generates the next sequential code for a key column of a database table, built from an optional
 * prefix, an optional current date and a zero-padded sequence number, joined by a separator. A
 * public CreateNewCode overload first loads the table's rule from the prefix table into
 * DataTablePrefixTable, which ends up holding one normalized row, or a default rule when none is
 * found. GetCurrentCodeFormat turns that row into the fixed leading part of the code.
 * FindCurrentMaxIDAndThenCreateNextID then reads existing keys that start with that part, takes
 * the highest sequence of the configured width and adds one. Queries run either through
 * DataBaseInf directly or, in the transactional overload, on the stored Connection and
 * Transaction.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;

namespace MinoLix.AutoCodeRule
{
    public class AutoCodeBuilder
    {
        /// <summary>
        /// Holds the rule row for the table being coded; it is filled by
        /// IsExistsDefaultCodeRuleConfigureInPrefixTable and read at Rows[0] by later steps, so it
        /// must be loaded first.
        /// </summary>
        private DataTable DataTablePrefixTable;
        private IEMDataAccess dataBaseInf;
        /// <summary>
        /// Set only by the transactional CreateNewCode overload and used by both queries in
        /// DBTransaction mode.
        /// </summary>
        private System.Data.Common.DbTransaction Transaction;
        private System.Data.Common.DbConnection Connection;

        public IEMDataAccess DataBaseInf
        {
            get { return dataBaseInf; }
            set { dataBaseInf = value; }
        }

        /// <summary>
        /// Chooses whether queries go through DataBaseInf's own data set call or through an adapter
        /// bound to the stored connection and transaction.
        /// </summary>
        private enum ExecMode
        {
            DBTransaction,
            IEMDataAccess
        }

        /// <summary>
        /// Left-pads with zeros to ADigit characters; for example AConst 7 and ADigit 4 give
        /// "0007", while a number already that long or longer is returned unchanged.
        /// </summary>
        private string ConversionIntegerToString(int AConst, int ADigit)
        {
            string ResultStr = Convert.ToString(AConst);
            int k1, Tmp;

            Tmp = ResultStr.Length;

            if (Tmp < ADigit)
            {
                for (k1 = 0; k1 < (ADigit - Tmp); k1++)
                {
                    ResultStr = "0" + ResultStr;
                }
            }

            return (ResultStr);
        }

        /// <summary>
        /// Guards the table and column names, which are concatenated into SQL rather than passed as
        /// parameters; null or empty fails, and only letters, digits, underscore, dot and square
        /// brackets pass.
        /// </summary>
        private static bool IsSafeIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.' && c != '[' && c != ']')
                    return false;
            }

            return true;
        }

        // 如果没有出现“5.编码自动规则定制”中的编码定制配置规则，那么使用系统默认的编码规则：BH-yyyyMMdd-4位顺序数(XXXX)
        // 即默认的编码形式如：BH-20130412-0001
        private void IsExistsDefaultCodeRuleConfigureInPrefixTable(ExecMode  opeartorMode, string pTableName, string FKeyFieldName)
        {
            string StrSql = "select * from prefix where DBname=@pTableName";
            EMParameterList paramList = new EMParameterList();
            DataSet dataSetTemp = new DataSet();
            paramList.Add("@pTableName", pTableName);

            if(opeartorMode == ExecMode.IEMDataAccess) 
                dataSetTemp = this.DataBaseInf.GetDBDataSet(StrSql, paramList);
            else
            {
                System.Data.Common.DbDataAdapter dataAdapter = this.DataBaseInf.GetDBDataAdapter();
                // The command is created on the stored Connection and attached to Transaction, so
                // the read takes part in the caller's transaction.
                dataAdapter.SelectCommand = this.DataBaseInf.GetDbCommand(Connection, StrSql, paramList);
                dataAdapter.SelectCommand.CommandText = StrSql;
                dataAdapter.SelectCommand.Transaction = Transaction;
                dataAdapter.Fill(dataSetTemp);
            }

            DataTablePrefixTable = dataSetTemp.Tables[0];
            // The new row uses the schema returned by the prefix query, so every column written
            // below must exist in that table.
            DataRow dataRowNew = DataTablePrefixTable.NewRow();

            if (dataSetTemp.Tables[0].Rows.Count == 0)
            {
                dataRowNew["DBname"] = pTableName;
                dataRowNew["前缀"] = "BH";
                dataRowNew["嵌入日期"] = true;
                dataRowNew["待编号字段名称"] = FKeyFieldName;
                dataRowNew["编号类型"] = "单前缀";
                dataRowNew["日期格式"] = "yyyyMMdd";
                dataRowNew["间隔符"] = "-";
                dataRowNew["序号位数"] = 4;                
            }
            else
            {
                DataRow dataRow = dataSetTemp.Tables[0].Rows[0];
                
                dataRowNew["DBname"] = pTableName;
                dataRowNew["前缀"] = dataRow["前缀"].ToString();
                dataRowNew["嵌入日期"] = dataRow["嵌入日期"];
                dataRowNew["待编号字段名称"] = FKeyFieldName;
                dataRowNew["编号类型"] = dataRow["编号类型"].ToString();
                // Uppercase Y and D are lowered because .NET custom date formats use lowercase y
                // and d for year and day.
                dataRowNew["日期格式"] = (dataRow["日期格式"].ToString()).Replace("Y", "y").Replace("D", "d");
                dataRowNew["间隔符"] = dataRow["间隔符"].ToString();
                dataRowNew["序号位数"] = dataRow["序号位数"].ToString();

                // Removes the fetched row so that the normalized row added below becomes the only
                // row and sits at index 0, where every later read looks.
                DataTablePrefixTable.Rows.RemoveAt(0);
            }

            DataTablePrefixTable.Rows.Add(dataRowNew);
        }

        /// <summary>
        /// 本接口创建编号是独立于数据库事务,所以完全中用事务编号生成过程还有效。
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="keyFieldName">编号字段名</param>
        /// <param name="strAutoCode">计算出来的编号</param>
        /// <returns>true:成功，false：失败</returns>
        public bool CreateNewCode(string  tableName, string keyFieldName, out string strAutoCode)
        {    
            // The rule has to be loaded before the code search, because GetCurrentCodeFormat reads
            // DataTablePrefixTable.
            IsExistsDefaultCodeRuleConfigureInPrefixTable(ExecMode.IEMDataAccess, tableName, keyFieldName);

            strAutoCode = "";

            //生成new   唯一编码 
            if (this.FindCurrentMaxIDAndThenCreateNextID(ExecMode.IEMDataAccess,  tableName, keyFieldName) == "")
            {
                strAutoCode = "";
                return false;
            }

            strAutoCode = this.FindCurrentMaxIDAndThenCreateNextID(ExecMode.IEMDataAccess, tableName, keyFieldName);
            return true;
        }

        public bool CreateNewCode(System.Data.Common.DbConnection _connection, System.Data.Common.DbTransaction _transaction, string tableName, string keyFieldName, out string strAutoCode)
        {
            // Stored in fields so that both query steps can bind their commands to the caller's
            // connection and transaction.
            Transaction = _transaction;
            Connection = _connection;

            IsExistsDefaultCodeRuleConfigureInPrefixTable(ExecMode.DBTransaction, tableName, keyFieldName);

            strAutoCode = "";

            //生成new   唯一编码 
            if (this.FindCurrentMaxIDAndThenCreateNextID(ExecMode.DBTransaction, tableName, keyFieldName) == "")
            {
                strAutoCode = "";
                return false;
            }

            strAutoCode = this.FindCurrentMaxIDAndThenCreateNextID(ExecMode.DBTransaction, tableName, keyFieldName);
            return true;
        }        

        /// <summary>
        /// Builds the leading part shared by the current codes: prefix, separator, date and
        /// separator when both prefix and date are set; prefix and separator without a date; date
        /// and separator without a prefix; and an empty string when neither is set. For example,
        /// prefix BH, separator "-" and format yyyyMMdd give "BH-", today's eight digits, then "-".
        /// </summary>
        private string GetCurrentCodeFormat()
        {
            if (DataTablePrefixTable.Rows[0]["前缀"].ToString() != "")
            {
                if (DataTablePrefixTable.Rows[0]["嵌入日期"].ToString().ToLower() == "true")
                {
                    string currentDateFormatStr;
                    
                    // A missing or empty date format falls back to yyyyMMdd.
                    if ((DataTablePrefixTable.Rows[0]["日期格式"] == null) || (DataTablePrefixTable.Rows[0]["日期格式"].ToString() == "")) 
                        currentDateFormatStr = System.DateTime.Now.ToString("yyyyMMdd");
                    else
                        currentDateFormatStr = System.DateTime.Now.ToString(DataTablePrefixTable.Rows[0]["日期格式"].ToString().Replace("Y", "y").Replace("D", "d"));

                    return DataTablePrefixTable.Rows[0]["前缀"].ToString() + DataTablePrefixTable.Rows[0]["间隔符"].ToString() + currentDateFormatStr + DataTablePrefixTable.Rows[0]["间隔符"].ToString();
                }
                else
                    return DataTablePrefixTable.Rows[0]["前缀"].ToString() + DataTablePrefixTable.Rows[0]["间隔符"].ToString();
            }
            else
            {
                if (DataTablePrefixTable.Rows[0]["嵌入日期"].ToString().ToLower() == "true")
                {
                    string currentDateFormatStr;

                    if ((DataTablePrefixTable.Rows[0]["日期格式"] == null) || (DataTablePrefixTable.Rows[0]["日期格式"].ToString() == ""))
                        currentDateFormatStr = System.DateTime.Now.ToString("yyyyMMdd");
                    else
                        currentDateFormatStr = System.DateTime.Now.ToString(DataTablePrefixTable.Rows[0]["日期格式"].ToString().Replace("Y", "y").Replace("D", "d"));

                    return currentDateFormatStr + DataTablePrefixTable.Rows[0]["间隔符"].ToString();
                }
                else
                    return "";
            }
        }

        private string FindCurrentMaxIDAndThenCreateNextID(ExecMode opeartorMode, string tableName, string keyFieldName)
        {
            int MaxID = 0, IDTempID, IDNum;
            string curSerialCodeFormat,IDTemp;
            DataTable dataTable = new DataTable();
            curSerialCodeFormat = GetCurrentCodeFormat();

            DataRow dataRow = dataTable.NewRow();

            // Unsafe names yield an empty code, which both callers report as failure.
            if (!IsSafeIdentifier(tableName) || !IsSafeIdentifier(keyFieldName))
                return "";

            string strSql = "select " + keyFieldName + " from " + tableName + " where " + keyFieldName + " LIKE @PARA";

            EMParameterList paramList = new EMParameterList();
            // Matches keys that begin with the leading part, so with an embedded date only codes
            // carrying the current date are scanned.
            paramList.Add("@PARA", curSerialCodeFormat + "%");

            DataSet dataSetTemp = new DataSet();
            if (opeartorMode == ExecMode.IEMDataAccess)
                dataSetTemp = this.DataBaseInf.GetDBDataSet(strSql, paramList);
            else
            {
                System.Data.Common.DbDataAdapter dataAdapter = this.DataBaseInf.GetDBDataAdapter();
                dataAdapter.SelectCommand = this.DataBaseInf.GetDbCommand(Connection, strSql, paramList);
                dataAdapter.SelectCommand.CommandText = strSql;
                dataAdapter.SelectCommand.Transaction = Transaction;
                dataAdapter.Fill(dataSetTemp);
            }

            if (dataSetTemp.Tables[0].Rows.Count > 0)
            {
                for (int k = 0; k < dataSetTemp.Tables[0].Rows.Count; k++)
                {
                    string curSerialCode = dataSetTemp.Tables[0].Rows[k][keyFieldName].ToString();

                    // LIKE ensures each key begins with the format, so this is the length of the
                    // trailing sequence.
                    int curSerialCodeLen = curSerialCode.Length - curSerialCodeFormat.Length;
                    IDTemp = curSerialCode.Substring(curSerialCodeFormat.Length, curSerialCodeLen);

                    //流水长度必须等于序号位数
                    if (curSerialCodeLen == Convert.ToInt32(DataTablePrefixTable.Rows[0]["序号位数"].ToString()))
                    {
                        // Convert.ToInt32 throws if a tail of the configured width is not numeric.
                        IDNum = Convert.ToInt32(IDTemp);
                        IDTempID = IDNum;
                        if (MaxID < IDTempID)
                            MaxID = IDTempID;
                    }
                }

                // With 4 digits and tails 0003 and 0012, MaxID becomes 12 and then 13, so the
                // result is the format plus "0013"; if no key had the right width, MaxID goes from
                // 0 to 1 and the code ends in 0001.
                MaxID += 1;
                // With 4 digits, a maximum of 9999 becomes 10000, which has five characters, so
                // the empty string signals that the sequence is used up.
                if (MaxID.ToString().Length <= Convert.ToInt32(DataTablePrefixTable.Rows[0]["序号位数"].ToString()))
                    return (curSerialCodeFormat + ConversionIntegerToString(MaxID, (int)DataTablePrefixTable.Rows[0]["序号位数"]));
                else
                    return "";
            }
            else
            {
                // 创建本日 第一个 编号
                return curSerialCodeFormat + ConversionIntegerToString(1, Convert.ToInt32(DataTablePrefixTable.Rows[0]["序号位数"].ToString()));
            }

        }
    }
}
