/*
 * Gives generic access to one database table named at construction. The constructor runs an empty
 * select once and caches two schemas: a plain one used for column lists and matching, and a source
 * schema with key and length data used for primary-key and query checks. Both schemas are handed
 * out only as clones. Update writes a DataTable back through a command-built adapter, and
 * GetRecords turns an equality dictionary into a parameterised WHERE through BuildSimpleCondition.
 * UpdateWithTransaction inserts rows into a named table inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MinoLix.DataBaseClient;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util;
using MinoLix.Util.Str;

namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 通用dao，可以根据一个数据表名字访问数据库
    /// </summary>
    public class GeneralTableDAO : DataSetStorage
    {
        /// <summary>
        /// 本类创建时传入的表名
        /// </summary>
        public readonly string TableName;
        /// <summary>
        /// DataAdapter
        /// </summary>
        public readonly DbDataAdapter UpdateAdapter;

        //表的结构
        private DataTable _TableSchema = new DataTable();
        /// <summary>
        /// 表的结构
        /// </summary>
        public DataTable TableSchema
        {
            // Clone copies the columns but no rows, so callers can change the returned table
            // without touching the cached schema. Each access builds a new copy.
            get { return _TableSchema.Clone(); }
        }

        //表的结构（强类型的，比如包含WFDataContent就是byte[]的）
        private DataTable _StrongTableSchema = new DataTable();
        /// <summary>
        /// 表的结构（强类型的，比如包含WFDataContent就是byte[]的）
        /// </summary>
        public DataTable StrongTableSchema
        {
            get { return _StrongTableSchema.Clone(); }
        }

        /// <summary>
        /// 表的所有字段
        /// </summary>
        public List<string> AllFields
        {
            get
            {
                // Column names in table order, rebuilt from a fresh clone on every call.
                List<string> fieldList = TableSchema.Columns.Cast<DataColumn>().AsQueryable().Select(dc => dc.ColumnName).ToList();
                return fieldList;
            }
        }

        /// <summary>
        /// 表中除去字节数组类型的字段
        /// </summary>
        public List<string> PlainFields
        {
            get
            {
                // Leaves out byte[] columns, so callers such as the employee queries can select
                // everything except binary data.
                List<string> fieldList = TableSchema.Columns.Cast<DataColumn>().AsQueryable
                    ().Where(dc => dc.DataType != typeof(byte[])).Select(dc => dc.ColumnName).ToList();
                return fieldList;
            }
        }

        /// <summary>
        /// 通用dao，可以根据一个数据表名字访问数据库
        /// </summary>
        /// <param name="tableName">要访问的表名</param>
        public GeneralTableDAO(string tableName)
        {
            // Null or empty names are rejected before any SQL is built, because the name is placed
            // directly into the select text.
            if (tableName.EMIsNullOrEmpty())
            {
                throw new ArgumentException("表名不能为空");
            }

            TableName = tableName;

            UpdateAdapter = DataAccess.GetDBDataAdapter();
            // The 1<>1 condition matches no rows, so the adapter reads only the column layout.
            UpdateAdapter.SelectCommand = DataAccess.GetDbCommand("select * from {0} where 1<>1".EMFormat(TableName), null);

            //这里获取的表都是没有数据的表格
            DataAccess.GetDBCommandBuilder(UpdateAdapter);

            // Fill puts column names and types into _TableSchema. FillSchema with
            // SchemaType.Source also records primary keys and lengths in _StrongTableSchema, which
            // IsContainsPrimaryKeys and BuildSimpleCondition rely on.
            UpdateAdapter.Fill(this._TableSchema);
            UpdateAdapter.FillSchema(this._StrongTableSchema, SchemaType.Source);
        }

        /// <summary>
        /// 把一个datatable中和表里匹配的行更新到表中，该datatable必须包含表的主键列；
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public bool Update(DataTable dataTable)
        {
            // Errors from either path, including the two thrown below, are caught at the end,
            // logged and reported as false instead of being rethrown.
            try
            {
                //如果完全相同，那么就认为和我写的没有区别
                if (IsMatchColumns(dataTable))
                {
                    // Fast path: dataTable holds every table column (extra columns are allowed),
                    // so the adapter built on select * can write it directly.
                    UpdateAdapter.Update(dataTable);
                    return true;
                }
                #region
                //dataTable的所有列名，和目标表格的匹配结果
                List<string> matchedColNames = GetMatchedColNames(dataTable);

                //如果匹配结果不包含primarykey
                if (!IsContainsPrimaryKeys(matchedColNames))
                {
                    // The key check comes first, because command-built update and delete
                    // statements need the key columns to find rows. Example: with key ID and
                    // matched columns Name|Age, this throws and names Name|Age.
                    throw new Exception("匹配结果[{0}]不包含表{1}的所有主键".EMFormat(matchedColNames.EMJoin("|"), TableName));
                }

                // An empty match only reaches this point when the table has no primary key;
                // otherwise the key check above has already thrown.
                if (matchedColNames.Count == 0)
                {
                    throw new Exception("更新的DataTable与表{0}没有一致的列.".EMFormat(TableName));
                }

                // Selecting only the matched columns makes the generated statements cover only the
                // columns that dataTable shares with the table.
                string selSql = SqlUtil.GetSelSql(matchedColNames.EMJoin(","), TableName, "1<>1");
                var dblDataAdapter = DaoService.GetDBDataAdapter();
                DaoService.GetDBCommandBuilder(dblDataAdapter);

                dblDataAdapter.SelectCommand = DaoService.GetDbCommand();
                dblDataAdapter.SelectCommand.CommandText = selSql;
                
                dblDataAdapter.Update(dataTable);
                return true;
                #endregion
            }
            catch (Exception ex)
            {
                ErrLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 在dataTable里和目标表格的匹配的列名
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<string> GetMatchedColNames(DataTable dataTable)
        {
            // Keeps dataTable's column order. TableSchema is read inside the lambda, so a fresh
            // clone is made for each column tested.
            List<string> matchedFields =
                dataTable.Columns.Cast<DataColumn>().AsQueryable().Where(dc => TableSchema.Columns.Contains(dc.ColumnName))
                    .Select(dc => dc.ColumnName)
                    .ToList();
            return matchedFields;
        }

        /// <summary>
        /// 是否包含主键
        /// </summary>
        /// <param name="fieldList"></param>
        /// <returns></returns>
        public bool IsContainsPrimaryKeys(List<string> fieldList)
        {
            // A table without a primary key gives true, since the loop has nothing to check.
            // StrongTableSchema is used because only FillSchema sets PrimaryKey.
            bool isContains = true;
            foreach (DataColumn column in StrongTableSchema.PrimaryKey)
            {
                if (!fieldList.Contains(column.ColumnName))
                {
                    isContains = false;
                    break;
                }
            }
            return isContains;
        }

        /// <summary>
        /// 是否完全匹配列
        /// </summary>
        /// <param name="targetDT"></param>
        /// <returns></returns>
        public bool IsMatchColumns(DataTable targetDT)
        {
            // True when every table column exists in targetDT; extra columns in targetDT are
            // allowed.
            List<DataColumn> notContainsColList =
                TableSchema.Columns.Cast<DataColumn>().AsQueryable().Where(dc => !targetDT.Columns.Contains(dc.ColumnName))
                    .ToList();
            if (notContainsColList.Count > 0)
            {
                return false;
            }
            return true;
        }

        #region 查询部分

        /// <summary>
        /// 获取记录集
        /// </summary>
        /// <param name="outFields">需要的字段</param>
        /// <param name="conditionDict">查询条件</param>
        /// <returns></returns>
        public DataTable GetRecords(List<string> outFields, Dictionary<string, object> conditionDict)
        {
            // A null dictionary throws. A null or empty outFields selects every column with *.
            if (conditionDict == null)
            {
                throw new ArgumentNullException("conditionDict参数不能为空!");
            }

            string fields = "*";
            if (outFields != null && outFields.Count != 0)
            {
                fields = outFields.EMJoin(",");
            }
            EMCustomQueryCondition condition = BuildSimpleCondition(conditionDict);
            string sqlText = SqlUtil.GetSelSql(fields, TableName, condition.WhereCondition);
            DataSet resultDataSet = DaoService.GetDBDataSet(CommandType.Text, sqlText, condition.EMParaList);

            // Returns null when the query produced no table.
            if (resultDataSet.Tables.Count == 0)
                return null;
            return resultDataSet.Tables[0];
        }

        /// <summary>
        /// 获取记录为对象集合
        /// </summary>
        /// <param name="outFields"></param>
        /// <param name="conditionDict"></param>
        /// <returns></returns>
        public List<T> GetRecords<T>(List<string> outFields, Dictionary<string, object> conditionDict) where T : EMDataModelBase
        {
            DataTable dataTable = GetRecords(outFields, conditionDict);
            return BuildModelList<T>(dataTable);
        }

        /// <summary>
        /// 获取记录为对象集合
        /// </summary>
        /// <param name="conditionDict"></param>
        /// <returns></returns>
        public List<T> GetRecords<T>(Dictionary<string, object> conditionDict) where T : EMDataModelBase
        {
            return GetRecords<T>(null, conditionDict);
        }

        /// <summary>
        /// 获取记录为对象集合
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<T> BuildModelList<T>(DataTable dt) where T : EMDataModelBase
        {
            return dt.EMToDataModelList<T>();
        }

        /// <summary>
        /// 创建一个简单条件类，只支持字典转值的方式，准确来说是条件是 = 查询，不支持大于或小于
        /// </summary>
        /// <param name="conditionDict"></param>
        /// <returns></returns>
        public EMCustomQueryCondition BuildSimpleCondition(Dictionary<string, object> conditionDict)
        {
            EMCustomQueryCondition simpleCondition = new EMCustomQueryCondition();
            int count = 0;
            DataTable table = StrongTableSchema;

            // Example: {"A": 1, "B": null} gives " A = @p0 " then " and  B is null ", with
            // @p0="1". count advances for null values too, so {"A": null, "B": 2} binds B to @p1.
            foreach (KeyValuePair<string, object> kvp in conditionDict)
            {
                // Every key must be a column of the table; this check also keeps unknown names out
                // of the SQL text.
                if (!table.Columns.Contains(kvp.Key))
                {
                    throw new Exception("{0}不存在字段:{1}".EMFormat(TableName, kvp.Key));
                }

                string addStr = " {0} = @p{1} ".EMFormat(kvp.Key, count);

                // null and DBNull become IS NULL with no parameter. This runs before the binary
                // check, so IS NULL still works on byte[] columns.
                if (kvp.Value == null || kvp.Value == DBNull.Value)
                {
                    addStr = " {0} is null ".EMFormat(kvp.Key);
                }
                else
                {
                    //如果是字节数组类型，那么就不等于查询
                    if (kvp.Value is byte[] || table.Columns[kvp.Key].DataType == typeof(byte[]) || table.Columns[kvp.Key].MaxLength == int.MaxValue)
                    {
                        // Binary values, byte[] columns and columns whose schema reports MaxLength
                        // of int.MaxValue (no length limit) are refused for '=' comparison.
                        throw new ArgumentException("字段{0}不支持'='符号查询".EMFormat(kvp.Key));
                    }

                    // Values are bound as strings through EMToString, which leaves any type
                    // conversion to the database.
                    simpleCondition.ConditionParams.Add("@p{0}".EMFormat(count), kvp.Value.EMToString());
                }

                if (count > 0)
                {
                    addStr = " and " + addStr;
                }

                simpleCondition.WhereCondition += addStr;
                count++;
            }

            return simpleCondition;
        }


        /// <summary>
        /// Works on the tableName argument, not TableName, and throws on failure instead of
        /// returning false.
        /// </summary>
        internal void UpdateWithTransaction(DataTable dt, string tableName)
        {
            // The connection is opened here and closed in finally, whether or not the commit
            // succeeds.
            DbConnection conn = DaoService.GetTransDbConn();
            conn.Open();

            DbTransaction trans = conn.BeginTransaction();

            try
            {
                DataSet resultDataSet = new DataSet();
                var dataAdapter = DaoService.GetDBDataAdapter();

                ParamList.Clear();
                string selSql = SqlUtil.GetSelSql("*", tableName, "1<>1");
                // The select runs on the transaction's own connection and is enlisted in trans, as
                // ADO.NET requires for commands on a connection with an open transaction.
                DbCommand selCmd = DaoService.GetDbCommand(conn, selSql, ParamList);
                selCmd.Transaction = trans;

                dataAdapter.SelectCommand = selCmd;
                DaoService.GetDBCommandBuilder(dataAdapter);

                // Filling the empty result creates Tables[0] with the target table's columns and
                // no rows.
                dataAdapter.Fill(resultDataSet);
                foreach (DataRow dr in dt.Rows)
                {
                    DataRow drNew = resultDataSet.Tables[0].NewRow();
                    // Values are copied by position, so dt must have the same column order as the
                    // table. Each copy is added as a new row, so Update issues inserts only.
                    drNew.ItemArray = dr.ItemArray;
                    resultDataSet.Tables[0].Rows.Add(drNew);
                }

                dataAdapter.Update(resultDataSet);
                trans.Commit();
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex.ToString());
                // Errors are logged, rolled back and rethrown, so the caller can tell that the
                // insert failed.
                trans.Rollback();
                throw;
            }
            finally
            {
                conn.Close();
            }
        }

        #endregion
    }
}
