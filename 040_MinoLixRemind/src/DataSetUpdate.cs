/*
 * Writes a DataTable's rows into one database table through a DbDataAdapter whose command builder
 * generates the insert, update and delete statements. The constructor reads the table's columns
 * with a query that returns no rows, and reads its key schema. Update uses the constructor's
 * adapter when the DataTable has every table column. Otherwise it builds an adapter over only the
 * shared columns, after first updating added rows whose key is already stored. On both paths the
 * stored rows that share keys with added rows are deleted before the adapter runs, all in one
 * transaction. The class also turns lists of objects into a DataTable by reflection.
 */
using MinoLix.DA;
using MinoLix.Util.Str;

using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Collections.Generic;
using System.Reflection;

namespace MinoLix.Remind
{
    public class DataSetUpdate : DAOBase
    {
        public readonly string TableName;

        public readonly DbDataAdapter UpdateAdapter;
        /// <summary>
        /// The builder stays attached to UpdateAdapter and generates its change commands from the
        /// select command.
        /// </summary>
        public DbCommandBuilder DbCmdBuilder;

        private DataTable _TableSchema = new DataTable();

        public DataTable TableSchema
        {
            get
            {
                // Clone copies the columns without rows, so callers cannot change the stored
                // schema. Each read builds a new copy, and so does each read of AllFields and
                // PlainFields.
                return _TableSchema.Clone();
            }           
        }

        /// <summary>
        /// FillSchema with SchemaType.Source sets PrimaryKey here, while a plain Fill into
        /// _TableSchema gives columns but no key. For this reason every key check reads
        /// StrongTableSchema.
        /// </summary>
        private DataTable _StrongTableSchema = new DataTable();
        public DataTable StrongTableSchema
        {
            get
            {
                return _StrongTableSchema.Clone();
            }
        }

        public List<string> AllFields
        {
            get
            {
                List<string> fieldList = TableSchema.Columns.Cast<DataColumn>().AsQueryable().Select(dc => dc.ColumnName).ToList();
                
                return fieldList;
            }
        }

        public List<string> PlainFields
        {
            get
            {
                // Binary (byte[]) columns are left out.
                List<string> fieldList = TableSchema.Columns.Cast<DataColumn>().AsQueryable()
                    .Where(dc => dc.DataType != typeof(byte[]))
                    .Select(dc => dc.ColumnName).ToList();

                return fieldList;
            }
        }

        public DataSetUpdate(string tableName)
        {
            // An empty name throws before any database work.
            if (StringExtension.EMIsNullOrEmpty(tableName))
            {
                throw new ArgumentException("表名不能为空");
            }

            TableName = tableName;
            
            UpdateAdapter = DataAccess.GetDBDataAdapter();
            // The condition 1<>1 is never true, so the select returns the table's columns and no
            // rows. The table name is formatted into the SQL text.
            UpdateAdapter.SelectCommand = DataAccess.GetDbCommand(StringExtension.EMFormat("select * from {0} where 1<>1",TableName), null);
            DbCmdBuilder = DataAccess.GetDBCommandBuilder(UpdateAdapter);

            // Filling from the empty result creates the columns.
            UpdateAdapter.Fill(_TableSchema);//取表结构
            UpdateAdapter.FillSchema(_StrongTableSchema, SchemaType.Source);
        }

        public int Update(DataTable dataTable)
        {
            DbConnection connection = null;
            DbTransaction transaction = null;
            try
            {
                //如果完全匹配
                if (IsMatchColumns(dataTable))
                {
                    // The delete below and the update run in one transaction, which a failure
                    // rolls back.
                    connection = UpdateAdapter.SelectCommand.Connection;
                    connection.Open();
                    transaction = connection.BeginTransaction();
                    // Setting the select command's transaction lets the delete in ClearAddStateRow
                    // run in the same transaction.
                    UpdateAdapter.SelectCommand.Transaction = transaction;
                    //本方法清除增加状态掉的一些行，这些行表示与本次要更新的数据单据相同
                    ClearAddStateRow(UpdateAdapter,dataTable);

                    UpdateAdapter.Update(dataTable);
                    transaction.Commit();
                    // The result is 1 on success and -1 after any exception.
                    return 1;
                }

                //不完全匹配时,不必要更新所有字段
                //匹配结果至少要包含所有主键字段
                List<string> commonColList = GetMatchedColNames(dataTable);
                // The key check comes first. With no shared columns and a keyed table, the key
                // message is thrown. With a table that has no key, the key check passes on an
                // empty list, and the next check throws instead.
                if (!IsContainsPrimaryKeys(commonColList))
                {
                    // This throw is inside the try, so it is logged and turned into -1, not passed
                    // on to the caller.
                    throw new Exception(StringExtension.EMFormat("匹配结果[{0}]不包含表{1}的所有主键", commonColList.EMJoin("|"),TableName));
                }

                if (commonColList.Count == 0)
                {
                    throw new Exception(StringExtension.EMFormat("更新的DataTable与表{0}没有一致的列.",TableName));
                }

                //用匹配的列构造SQL语句,进行更新操作
                string selectSql = SqlUtil.GetSelSql(commonColList.EMJoin(","), TableName, "1<>1");

                // A new adapter and command builder are created on each call of this path.
                DbDataAdapter dataAdapter = DaoService.GetDBDataAdapter();
                DbCommandBuilder dbcmdB = DaoService.GetDBCommandBuilder(dataAdapter);
                dataAdapter.SelectCommand = DaoService.GetDbCommand();
                dataAdapter.SelectCommand.CommandText = selectSql;
                connection = dataAdapter.SelectCommand.Connection;
                connection.Open();
                transaction = connection.BeginTransaction();
                dataAdapter.SelectCommand.Transaction = transaction;

                // An added row whose key is stored already updates that row's shared columns, keyed
                // on the primary key, so the table's other columns keep their stored values; only
                // the rows still added are deleted and inserted below.
                List<string> keyNames = StrongTableSchema.PrimaryKey.Select(dc => dc.ColumnName).ToList();
                // Parameter names come from each column's index in commonColList. For [Id, Name,
                // Qty] with key Id, setSql is "Name=@p1,Qty=@p2" and keySql is "Id=@p0".
                string setSql = commonColList.Where(col => !keyNames.Contains(col)).EMToString(",", col => col + "=@p" + commonColList.IndexOf(col));
                string keySql = keyNames.EMToString(" and ", col => col + "=@p" + commonColList.IndexOf(col));
                // When every shared column is a key, or the table has no key, this pre-update is
                // skipped and all added rows go through the delete and insert below.
                if (setSql.Length > 0 && keySql.Length > 0)
                {
                    foreach (DataRow dr in dataTable.Select(null, null, DataViewRowState.Added))
                    {
                        ParamList.Clear();
                        // Values are added in commonColList order and named from ParamList.Count,
                        // which matches the index-based names above only because the list was just
                        // cleared.
                        commonColList.ForEach(col => ParamList.Add("@p" + ParamList.Count, dr[col]));
                        DbCommand updateCmd = DataAccess.GetDbCommand(connection, SqlUtil.GetUpdatesql(TableName, setSql, keySql), ParamList);
                        updateCmd.Transaction = transaction;
                        if (updateCmd.ExecuteNonQuery() > 0)
                        {
                            // A positive count means the key was stored. AcceptChanges marks the
                            // row Unchanged, so the adapter does not insert it and
                            // ClearAddStateRow does not delete it.
                            dr.AcceptChanges();
                        }
                    }
                }

                ClearAddStateRow(dataAdapter, dataTable);
                dataAdapter.Update(dataTable);                
                transaction.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                ErrLogger.Error(ex);
                if (transaction != null)
                {
                    // The rollback undoes the delete and any updates, and the connection is closed
                    // in finally.
                    transaction.Rollback();
                }
                return -1;
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }


        /// <summary>
        /// 如果该行是增加状态,说明要增加的时候，应该首先清除掉数据库中的本行中主键相同的行
        /// 否则会出现键值被跳过的现象
        /// 这样即可保证正确的键值，而不必涉及到修改主键值。保证了主键值与数据库一致
        /// 在对datatable的行进行增加，会自动加上行默认值，与数据库一致，自动增加键值。
        /// 这样可以与数据库保持主键一致。
        /// </summary>
        /// <param name="da"></param>
        /// <param name="dataTable"></param>
        public void ClearAddStateRow(DbDataAdapter da, DataTable dataTable)
        {
            // Only added rows are considered. For each added row, its key columns are compared
            // with AND, and the per-row conditions are joined with OR.
            DataTable changesDataTable = dataTable.GetChanges(DataRowState.Added);
            // GetChanges returns null when there are no added rows, and then nothing is deleted.
            if (changesDataTable == null || changesDataTable.Rows.Count == 0) return;

            List<string> criteria = new List<string>();
            // ParamList is shared with Update, so this call replaces any parameters left there by
            // the per-row updates that ran before it.
            ParamList.Clear();
            int paramIndex = 0;
            foreach (DataRow dr in changesDataTable.Rows)
            {
                List<string> key = new List<string>();
                foreach (DataColumn primaryColumn in StrongTableSchema.PrimaryKey)
                {
                    // paramIndex runs across all rows, so the names stay unique. Two added rows
                    // with key (A, B) give "(A=@p0 and B=@p1) or (A=@p2 and B=@p3)".
                    string paramName = "@p" + paramIndex++;
                    // Key values are passed as strings read through EMGet<string>.
                    ParamList.Add(paramName, dr.EMGet<string>(primaryColumn.ColumnName));
                    key.Add(primaryColumn.ColumnName + "=" + paramName);
                }
                criteria.Add(string.Format("({0})", key.EMToString(" and ")));
            }

            // The row conditions are joined with " or " and set off by a space on each side.
            // The SQL assumes the table has at least one key column.
            string criteriaSql = " " + criteria.EMToString(" or ") + " ";
            string deleteSql = SqlUtil.GetDelsql(TableName, criteriaSql);

            DbCommand dbCmd = DataAccess.GetDbCommand(da.SelectCommand.Connection, deleteSql, ParamList);
            dbCmd.Transaction = da.SelectCommand.Transaction;
            // The command runs on the adapter's connection, in its select command's transaction if
            // any; the connection is opened here if needed and, outside a transaction, closed in
            // finally.
            if (dbCmd.Connection.State == ConnectionState.Closed)
            {
                dbCmd.Connection.Open();
            }

            try
            {
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dbCmd.Transaction == null)
                {
                    dbCmd.Connection.Close();
                }
            }
        }

        /// <summary>
        /// 获取列名交集
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<string> GetMatchedColNames(DataTable dataTable)
        {
            // DataColumnCollection.Contains ignores case. The result keeps the DataTable's column
            // order and spelling.
            List<string> commColList =  dataTable.Columns.Cast<DataColumn>().AsQueryable()
                                    .Where(dc => TableSchema.Columns.Contains(dc.ColumnName))
                                    .Select(dc => dc.ColumnName).ToList();

            return commColList;
        }

        /// <summary>
        /// 判断列集合是否包含主键
        /// </summary>
        /// <param name="fieldList"></param>
        /// <returns></returns>
        public bool IsContainsPrimaryKeys(List<string> fieldList)
        {
            // A table with no key columns passes for any list, including an empty one.
            bool isContainsPrimaryKeys = true;
            foreach (DataColumn primaryKey in StrongTableSchema.PrimaryKey)
            {
                if (!fieldList.Contains(primaryKey.ColumnName))
                {
                    isContainsPrimaryKeys = false;
                    break;
                }
            }

            return isContainsPrimaryKeys;
        }

        /// <summary>
        /// 判断传入的列是否与当前表匹配
        /// 
        /// 当前表可以包含的Columns少于参数,不完全匹配
        /// 若当前表包含参数中未有的列，则不匹配
        /// </summary>
        /// <param name="targetDT"></param>
        /// <returns></returns>
        public bool IsMatchColumns(DataTable targetDT)
        {
            //当前表中存在,但更新的列中没有的列
            List<DataColumn> notContainsCol = TableSchema.Columns.Cast<DataColumn>().AsQueryable()
                                                                .Where(dc => !targetDT.Columns.Contains(dc.ColumnName)).ToList();
            // Only table columns missing from targetDT matter, and extra columns in targetDT do
            // not. For a table [Id, Name], a target of [Id, Name, Note] matches, but a target of
            // [Id] does not.
            if (notContainsCol.Count > 0)
            {
                //完全匹配或部分匹配
                return false;
            }

            return true;
        }


        #region 数据转换为DataTable或DataSet
        /// <summary>
        /// 将泛类型集合List类转换成datatable
        /// </summary>
        /// <param name="obj">泛类型集合</param>
        /// <returns>返回DataTable</returns>
        public DataTable SetDataTable(List<object> obj)
        {
            DataTable dt = null;
            try
            {
                DataSet ds = new DataSet();
                dt = new DataTable();
                // Column types come from the first object's properties. An empty or null list
                // throws here, and the catch returns null, as it does when DataColumn rejects a
                // Nullable<T> property type.
                PropertyInfo[] propertyInfo = obj[0].GetType().GetProperties();

                foreach (PropertyInfo pf in propertyInfo)
                {
                    DataColumn dc = new DataColumn();
                    dc.ColumnName = pf.Name;
                    dc.Caption = pf.Name;
                    dc.DataType = pf.PropertyType;
                    dt.Columns.Add(dc);
                }

                for (int j = 0; j < obj.Count; j++)
                {
                    DataRow dr = dt.NewRow();
                    // Each object's own properties are read, and the values are set by property
                    // name through EMSetField.
                    PropertyInfo[] Property = obj[j].GetType().GetProperties();
                    foreach (PropertyInfo pi in Property)
                    {
                        Object o = pi.GetValue(obj[j], null);
                        dr.EMSetField(pi.Name, o);
                    }
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception )
            {
                // Any failure while building the table gives null.
                dt=null;
            }
            
            return dt;
        }

        /// <summary>
        /// 将泛型集合类转换成DataSet 
        /// </summary>
        /// <param name="obj">泛型集合</param>
        /// <returns></returns>
        public DataSet SetDataSet(List<object> obj)
        {
            DataSet ds = new DataSet();
            // A null or empty list gives null rather than an empty DataSet.
            if (obj == null || obj.Count <= 0)
            {
                return null;
            }

            ds.Tables.Add(SetDataTable(obj));
            return ds;
        }
        #endregion
    }
}
