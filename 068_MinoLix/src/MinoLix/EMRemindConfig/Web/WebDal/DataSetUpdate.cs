/*
 * The constructor reads the table's columns and key schema once, through a select that matches no
 * rows, and Update then takes one of two paths. When the DataTable carries every table column,
 * Update deletes stored rows that share keys with added rows and lets the constructor's adapter
 * write all the changes. Otherwise it narrows to the shared columns, updates in place the stored
 * rows whose keys match added rows, and writes the rest through a second adapter. Both paths share
 * one connection and transaction with ClearAddStateRow. SetDataTable and SetDataSet build a
 * DataTable from a list of objects by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.EMRemindConfig.Web.WebDal
{
    /// <summary>
    /// Wraps one table's data adapter and command builder so a DataTable can be written back to
    /// that table, with added rows replacing existing rows that share their primary key (over the
    /// shared columns only when the DataTable lacks some of the table's columns).
    /// </summary>
    public class DataSetUpdate : DAOBase
    {
        /// <summary>
        /// Filled by Fill, so it holds the column names and types but no key information.
        /// </summary>
        private DataTable _TableSchema;
        /// <summary>
        /// Filled by FillSchema with SchemaType.Source, so PrimaryKey is set here; key logic reads
        /// this copy.
        /// </summary>
        private DataTable _StrongTableSchema;
        public readonly string TableName;
        public readonly DbDataAdapter UpdateAdapter;
        public DbCommandBuilder DbCmdBuilder;

        public DataTable TableSchema
        {
            // Each read returns a fresh clone, so callers cannot alter the stored schema;
            // AllFields, PlainFields and GetMatchedColNames all clone on every access.
            get { return _TableSchema.Clone(); }
        }

        public DataTable StrongTableSchema
        {
            get { return _StrongTableSchema.Clone(); }
        }

        public List<string> AllFields
        {
            get
            {
                List<string> fields = TableSchema.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList();
                return fields;
            }
        }

        public List<string> PlainFields
        {
            get
            {
                // Binary (byte[]) columns are left out, so PlainFields is AllFields minus those
                // columns.
                List<string> fields = TableSchema.Columns.Cast<DataColumn>()
                    .Where(dc => dc.DataType != typeof(byte[]))
                    .Select(dc => dc.ColumnName)
                    .ToList();
                return fields;
            }
        }

        public DataSetUpdate(string tableName)
        {
            _TableSchema = new DataTable();
            _StrongTableSchema = new DataTable();
            // The name is checked before it is formatted into any SQL.
            if (tableName.EMIsNullOrEmpty())
            {
                throw new ArgumentException("表名不能为空");
            }
            TableName = tableName;
            UpdateAdapter = DataAccess.GetDBDataAdapter();
            // The filter 1<>1 is never true, so Fill and FillSchema below read structure only and
            // return no rows.
            UpdateAdapter.SelectCommand = DataAccess.GetDbCommand("select * from {0} where 1<>1".EMFormat(TableName), null);
            // The builder is created on this adapter before Update uses it to write rows.
            DbCmdBuilder = DataAccess.GetDBCommandBuilder(UpdateAdapter);
            UpdateAdapter.Fill(_TableSchema);
            UpdateAdapter.FillSchema(_StrongTableSchema, SchemaType.Source);
        }

        /// <summary>
        /// Returns 1 on success and -1 on any failure, which is logged rather than rethrown. The
        /// delete of the added rows' keys and the update run in one transaction, which a failure
        /// rolls back.
        /// </summary>
        public int Update(DataTable dataTable)
        {
            // Declared outside the try so the catch can roll back and the finally can close
            // whatever was opened.
            DbConnection connection = null;
            DbTransaction transaction = null;
            try
            {
                // This is true when the DataTable has every table column; extra columns in the
                // DataTable do not prevent the match.
                if (IsMatchColumns(dataTable))
                {
                    connection = UpdateAdapter.SelectCommand.Connection;
                    connection.Open();
                    transaction = connection.BeginTransaction();
                    // ClearAddStateRow reads this transaction from the select command, which puts
                    // its delete in the same unit of work.
                    UpdateAdapter.SelectCommand.Transaction = transaction;
                    ClearAddStateRow(UpdateAdapter, dataTable);
                    UpdateAdapter.Update(dataTable);
                    transaction.Commit();
                    return 1;
                }
                // Names keep the DataTable's column order, and the @p indices below depend on that
                // order.
                List<string> matchedNames = GetMatchedColNames(dataTable);
                if (!IsContainsPrimaryKeys(matchedNames))
                {
                    // A table with no primary key passes this check, so an empty match is caught
                    // by the next one; both throws land in the catch and yield -1.
                    throw new Exception("匹配结果[{0}]不包含表{1}的所有主键".EMFormat(matchedNames.EMJoin("|"), TableName));
                }
                if (matchedNames.Count == 0)
                {
                    throw new Exception("更新的DataTable与表{0}没有一致的列.".EMFormat(TableName));
                }
                // The select lists only the matched columns and matches no rows, so the
                // DataTable's other columns play no part in what this adapter writes.
                string selectSql = SqlUtil.GetSelSql(matchedNames.EMJoin(","), TableName, "1<>1");
                DbDataAdapter adapter = DaoService.GetDBDataAdapter();
                DaoService.GetDBCommandBuilder(adapter);
                adapter.SelectCommand = DaoService.GetDbCommand();
                adapter.SelectCommand.CommandText = selectSql;
                connection = adapter.SelectCommand.Connection;
                connection.Open();
                transaction = connection.BeginTransaction();
                adapter.SelectCommand.Transaction = transaction;
                // An added row whose key is stored already updates that row's shared columns, keyed
                // on the primary key, so the table's other columns keep their stored values; only
                // the rows still added are deleted and inserted below.
                List<string> keyNames = StrongTableSchema.PrimaryKey.Select(dc => dc.ColumnName).ToList();
                // For matched columns [Id, Name, Qty] with key [Id], this gives
                // "Name=@p1,Qty=@p2", and keySql gives "Id=@p0".
                string setSql = matchedNames.Where(name => !keyNames.Contains(name)).EMToString(",", name => name + "=@p" + matchedNames.IndexOf(name));
                string keySql = keyNames.EMToString(" and ", name => name + "=@p" + matchedNames.IndexOf(name));
                // If every matched column is a key, setSql is empty and the in-place update is
                // skipped, so all added rows go through delete and insert.
                if (setSql.Length > 0 && keySql.Length > 0)
                {
                    foreach (DataRow dr in dataTable.Select(null, null, DataViewRowState.Added))
                    {
                        ParamList.Clear();
                        // Parameters are added in matchedNames order, so @pN lines up with IndexOf
                        // in setSql and keySql.
                        matchedNames.ForEach(name => ParamList.Add("@p" + ParamList.Count, dr[name]));
                        DbCommand command = DataAccess.GetDbCommand(connection, SqlUtil.GetUpdatesql(TableName, setSql, keySql), ParamList);
                        command.Transaction = transaction;
                        if (command.ExecuteNonQuery() > 0)
                        {
                            // Accepting the row marks it Unchanged, so ClearAddStateRow and
                            // adapter.Update both skip it.
                            dr.AcceptChanges();
                        }
                    }
                }
                ClearAddStateRow(adapter, dataTable);
                adapter.Update(dataTable);
                transaction.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                ErrLogger.Error(ex);
                // The transaction is null when the failure happened before BeginTransaction, so
                // there is nothing to roll back.
                if (transaction != null)
                {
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
        /// Deletes from the table every row whose key matches a row in the Added state; returns
        /// early when nothing was added or the table has no primary key. The delete runs on the
        /// adapter's connection and in its select command's transaction, if any.
        /// </summary>
        public void ClearAddStateRow(DbDataAdapter da, DataTable dataTable)
        {
            // GetChanges returns null when no row is in the Added state, hence the null test.
            DataTable addedTable = dataTable.GetChanges(DataRowState.Added);
            if (addedTable == null || addedTable.Rows.Count == 0)
            {
                return;
            }
            StringBuilder condition = new StringBuilder();
            DataColumn[] primaryKeys = StrongTableSchema.PrimaryKey;
            if (primaryKeys.Length == 0)
            {
                return;
            }
            foreach (DataColumn primaryColumn in primaryKeys)
            {
                string columnName = primaryColumn.ColumnName;
                // Every key value is quoted as text with its single quotes doubled and null taken
                // as empty; values 5 and O'Neil give ('5','O''Neil').
                List<string> keyValues = addedTable.AsEnumerable()
                    .Select(dr => "'" + (dr.EMGet<string>(columnName) ?? string.Empty).Replace("'", "''") + "'")
                    .ToList();
                condition.AppendFormat(" {0} in ({1}) and", columnName, keyValues.EMToString(","));
            }
            // TrimEnd removes trailing a, n and d characters, so " Id in ('5') and" becomes " Id
            // in ('5') ", which is safe because each clause ends with ")".
            string where = condition.ToString().TrimEnd("and".ToCharArray());
            string deleteSql = SqlUtil.GetDelsql(TableName, where);
            DbCommand command = DataAccess.GetDbCommand(da.SelectCommand.Connection, deleteSql);
            command.Transaction = da.SelectCommand.Transaction;
            // With no transaction, the connection may be closed here, so it is opened just for
            // this delete.
            if (command.Connection.State == ConnectionState.Closed)
            {
                command.Connection.Open();
            }
            try
            {
                command.ExecuteNonQuery();
            }
            finally
            {
                // Inside a transaction the connection stays open for the update that follows.
                if (command.Transaction == null)
                {
                    command.Connection.Close();
                }
            }
        }

        public List<string> GetMatchedColNames(DataTable dataTable)
        {
            // The DataTable's columns that also exist in the table, compared by name.
            List<string> names = dataTable.Columns.Cast<DataColumn>()
                .Where(dc => TableSchema.Columns.Contains(dc.ColumnName))
                .Select(dc => dc.ColumnName)
                .ToList();
            return names;
        }

        /// <summary>
        /// An empty primary key yields true.
        /// </summary>
        public bool IsContainsPrimaryKeys(List<string> fieldList)
        {
            bool contains = true;
            foreach (DataColumn column in StrongTableSchema.PrimaryKey)
            {
                if (!fieldList.Contains(column.ColumnName))
                {
                    contains = false;
                    break;
                }
            }
            return contains;
        }

        public bool IsMatchColumns(DataTable targetDT)
        {
            List<DataColumn> missing = TableSchema.Columns.Cast<DataColumn>()
                .Where(dc => !targetDT.Columns.Contains(dc.ColumnName))
                .ToList();
            if (missing.Count > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Columns come from the first object's properties; a Nullable property maps to its
        /// underlying type, because a DataColumn cannot hold a Nullable type.
        /// </summary>
        public DataTable SetDataTable(List<object> obj)
        {
            try
            {
                DataTable table = new DataTable();
                // An empty list fails here and, like any other failure in this method, yields
                // null.
                PropertyInfo[] properties = obj[0].GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    DataColumn column = new DataColumn();
                    column.ColumnName = property.Name;
                    column.Caption = property.Name;
                    column.DataType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    table.Columns.Add(column);
                }
                for (int i = 0; i < obj.Count; i++)
                {
                    DataRow row = table.NewRow();
                    // Each object's properties are read from its own type, so objects of differing
                    // types write whichever fields they share by name.
                    PropertyInfo[] rowProperties = obj[i].GetType().GetProperties();
                    foreach (PropertyInfo property in rowProperties)
                    {
                        object value = property.GetValue(obj[i], null);
                        row.EMSetField(property.Name, value);
                    }
                    table.Rows.Add(row);
                }
                return table;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataSet SetDataSet(List<object> obj)
        {
            DataSet ds = new DataSet();
            // A null or empty list gives null rather than an empty DataSet.
            if (obj == null || obj.Count == 0)
            {
                return null;
            }
            ds.Tables.Add(SetDataTable(obj));
            return ds;
        }
    }
}
