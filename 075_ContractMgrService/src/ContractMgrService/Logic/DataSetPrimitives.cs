/*
 * Static helpers that move DataSet contents between memory and the database and run ad-hoc SQL
 * through the MinoLix data-access layer. A DataSet's DataSetName doubles as the database table
 * name: the select methods stamp it on their results, and the insert, update and delete methods
 * put it after FROM when they build SQL, so a set read here can be written back here. Inserts and
 * updates let a command builder derive their statements from a schema-only SELECT ... WHERE 1<>1.
 * Deletes build their own statement from the key columns that FillSchema reports. Overloads that
 * take a connection and transaction run on that connection inside that transaction, the others
 * hand the work to a data-access object from DataAccessCreator.Create, and CopyDataRow, shared by
 * AppendDataSet and EditDataSet, moves values between in-memory rows by column name.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Data.SqlClient;
using MinoLix.Util.DS;
using ContractMgrService.ROService;
using ContractMgrService.ROService.Common;
using MinoLix.DataBaseClient;

namespace ContractMgrService.Logic
{
    /// <summary>
    /// The class has no fields, so calls share no state; every adapter, command builder and command
    /// is created inside the call that uses it.
    /// </summary>
    public class DataSetPrimitives
    {
        /// <summary>
        /// 将一个内存数据集合并到目标内存数据集中（采用DataSet复制功能）
        /// </summary>
        /// <param name="destination">目标DataSet</param>
        /// <param name="source">源DataSet</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AppendDataSet(DataSet destination, DataSet source)
        {
            // When DataSetUtil.IsEmpty reports either set as empty the call returns without
            // changes; after this check only the first table of each set is used.
            if (DataSetUtil.IsEmpty(source) || DataSetUtil.IsEmpty(destination))
            {
                return;
            }
            // Each source row gets a fresh destination row built from the destination schema, so
            // columns the source lacks keep the new row's defaults and source columns the
            // destination lacks are dropped.
            for (int i = 0; i <= source.Tables[0].Rows.Count - 1; i++)
            {
                DataRow dr = destination.Tables[0].NewRow();
                CopyDataRow(destination.Tables[0].Columns, source.Tables[0].Columns, dr,
                            source.Tables[0].Rows[i]);
                // Rows added this way are in the Added state, so a later InsertDataSetToDB on the
                // destination would send them to the database as inserts.
                destination.Tables[0].Rows.Add(dr);
            }
        }

        /// <summary>
        /// 根据数据集信息将数据插入数据库(非批量插入)
        /// </summary>
        /// <param name="ds">待插入的的数据集</param>
        /// <param name="funId">功能点</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InsertDataSetToDB(int funId, DataSet ds, DbConnection connection, DbTransaction transaction)
        {
            // A new data-access object supplies the provider-specific adapter and command builder;
            // the builder is tied to this adapter and derives its statements from the adapter's
            // SelectCommand, so SelectCommand must be set before GetInsertCommand is called.
            IEMDataAccess iEMDataAccess = DataAccessCreator.Create();
            DbDataAdapter dataAdapter = iEMDataAccess.GetDBDataAdapter();
            DbCommandBuilder commandBuilder = iEMDataAccess.GetDBCommandBuilder(dataAdapter);

            string saveFieldListString = "*";


            dataAdapter.SelectCommand = iEMDataAccess.GetDbCommand(connection);
            // The WHERE 1<>1 filter returns no rows, only the column metadata of the table named
            // by ds.DataSetName, which is what the command builder needs to write the INSERT; with
            // the field list fixed at "*" every table column takes part.
            dataAdapter.SelectCommand.CommandText = "SELECT " + saveFieldListString + " FROM " + ds.DataSetName +
                                                    " WHERE 1<>1";
            dataAdapter.SelectCommand.Transaction = transaction;
            try
            {
                // The insert command is fetched explicitly so its Transaction can be set, which
                // makes each insert run on the caller's connection inside the caller's
                // transaction.
                dataAdapter.InsertCommand = commandBuilder.GetInsertCommand();
                dataAdapter.InsertCommand.Transaction = transaction;
                // Rows of the DataSet in the Added state are sent through the insert command, one
                // statement per row.
                dataAdapter.Update(ds);

                commandBuilder.Dispose();
                dataAdapter.Dispose();
            }
            catch (SqlException sex)
            {
                commandBuilder.Dispose();
                dataAdapter.Dispose();
                // Only SqlException is caught here: one with number 2627 is replaced by a plain
                // Exception carrying the duplicate-primary-key message, and any other SqlException
                // is thrown again after the adapter and builder are disposed.
                if (sex.Number == 2627)
                {
                    throw new Exception("主键重复");
                }
                else
                {
                    throw sex;
                }
            }
        }

        /// <summary>
        /// 根据数据集信息将数据插入数据库(非批量插入)
        /// </summary>
        /// <param name="ds">待插入的的数据集</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InsertDataSetToDB(DataSet ds, DbConnection connection, DbTransaction transaction)
        {
            // Same sequence as the overload that takes funId; the difference is the message used
            // when error number 2627 comes back, which names the detail table.
            IEMDataAccess iEMDataAccess = DataAccessCreator.Create();
            DbDataAdapter dataAdapter = iEMDataAccess.GetDBDataAdapter();
            DbCommandBuilder commandBuilder = iEMDataAccess.GetDBCommandBuilder(dataAdapter);

            dataAdapter.SelectCommand = iEMDataAccess.GetDbCommand(connection);
            dataAdapter.SelectCommand.CommandText = "SELECT * FROM " + ds.DataSetName + " WHERE 1<>1";
            dataAdapter.SelectCommand.Transaction = transaction;
            try
            {
                dataAdapter.InsertCommand = commandBuilder.GetInsertCommand();
                dataAdapter.InsertCommand.Transaction = transaction;
                dataAdapter.Update(ds);

                commandBuilder.Dispose();
                dataAdapter.Dispose();
            }
            catch (SqlException sex)
            {
                commandBuilder.Dispose();
                dataAdapter.Dispose();
                if (sex.Number == 2627)
                {
                    throw new Exception("明细表主键重复");
                }
                else
                {
                    throw sex;
                }
            }
        }

        /// <summary>
        /// 根据数据集信息将数据集插入数据库(非批量插入)
        /// </summary>
        /// <param name="destinationDC">目标数据集集合DataSetCollection</param>
        /// <param name="sourceDC">源数据集DataSetCollection</param>
        /// <param name="EMDataAccessFactoryInf">工厂类的接口</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InsertDataSetCollection(DataSetCollection destinationDC, DataSetCollection sourceDC,
                                                   IEMDataAccess EMDataAccessFactoryInf, DbConnection connection,
                                                   DbTransaction transaction)
        {
            // The loop walks the destination collection, not the source: a set is inserted only
            // when the source collection holds a set of the same name, and the rows written come
            // from the destination set.
            for (int i = 0; i <= destinationDC.Count - 1; i++)
            {
                if (sourceDC.FindByName(destinationDC[i].DataSetName) != null)
                {
                    // The overload without funId is used, so a duplicate key surfaces with the
                    // detail-table message; the first failure ends the loop, after earlier sets
                    // have already been sent inside the caller's transaction.
                    DataSetPrimitives.InsertDataSetToDB(destinationDC[i], connection, transaction);
                }
            }
        }


        /// <summary>
        /// 根据数据集信息批量删除数据库中相关记录
        /// 注意，视图不能使用此函数
        /// </summary>
        /// <param name="ds">待删除的数据集</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteDataSetFromDB(DataSet ds, DbConnection connection, DbTransaction transaction)
        {
            // An empty first table returns before any data-access object is created or any
            // database call is made.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            IEMDataAccess iEMDataAccess = DataAccessCreator.Create();
            DbDataAdapter dataAdapter = iEMDataAccess.GetDBDataAdapter();

            dataAdapter.SelectCommand = iEMDataAccess.GetDbCommand(connection);
            dataAdapter.SelectCommand.CommandText = "SELECT * FROM " + ds.DataSetName + " WHERE 1<>1";
            dataAdapter.SelectCommand.Transaction = transaction;

            DataSet test = new DataSet();

            // FillSchema with SchemaType.Mapped reads the table's columns and key information from
            // the empty query; the primary key it reports decides which columns the DELETE matches
            // on.
            dataAdapter.FillSchema(test, SchemaType.Mapped);
            DataColumn[] pk = test.Tables[0].PrimaryKey;
            if ((pk == null) || (pk.Length == 0))
            {
                // A table without a primary key cannot be deleted row by row here, so the call
                // stops before any statement runs.
                throw new Exception(ds.DataSetName + "未设置主键");
            }

            //生成SQL,只需要生成一次
            StringBuilder sb = new StringBuilder();
            sb.Append("DELETE FROM ");
            sb.Append(ds.DataSetName);
            sb.Append(" WHERE ");
            // Key columns are referred to by Caption, which equals the column name unless set
            // otherwise. Example: a key of OrderId and LineNo on table Orders gives DELETE FROM
            // Orders WHERE OrderId=@p0 AND LineNo=@p1.
            for (int j = 0; j <= pk.Length - 1; j++)
            {
                sb.Append(pk[j].Caption);
                sb.Append("=");
                sb.Append("@p");
                sb.Append(j);
                if (j < pk.Length - 1)
                {
                    sb.Append(" AND ");
                }
            }
            string sqlString = sb.ToString();
            // One DELETE per row with a fresh command; parameter @pj takes the row's value from
            // the column named like the j-th key column, so ds must carry every key column under
            // the same name as the database.
            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
            {
                DbCommand cmd = iEMDataAccess.GetDbCommand(connection);

                for (int j = 0; j <= pk.Length - 1; j++)
                {
                    DbParameter para = cmd.CreateParameter();
                    para.ParameterName = "@p" + j;
                    para.Value = ds.Tables[0].Rows[i][pk[j].Caption];
                    cmd.Parameters.Add(para);
                }
                cmd.CommandText = sqlString;
                cmd.Transaction = transaction;
                // A failing row disposes its command and rethrows, so earlier rows have already
                // been deleted within the caller's transaction and later rows are not attempted.
                try
                {
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                catch
                {
                    cmd.Dispose();
                    throw;
                }
            }
        }


        /// <summary>
        /// 根据两个同名的数据集来更新目标数据集（效率很低，应该避免大批量次迭代操作）
        /// </summary>
        /// <param name="destination">目标使用的DataSet</param>
        /// <param name="source">源使用的DataSet</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EditDataSet(DataSet destination, DataSet source)
        {
            // Rows are paired by position, not by key: source row i overwrites destination row i,
            // so the destination must have at least as many rows as the source, and extra
            // destination rows are left alone.
            for (int i = 0; i <= source.Tables[0].Rows.Count - 1; i++)
            {
                DataRow dr = destination.Tables[0].Rows[i];
                // BeginEdit defers constraint checks and row-changed events until EndEdit, and an
                // Unchanged row that receives values becomes Modified, which the update methods
                // below then write back.
                dr.BeginEdit();
                CopyDataRow(destination.Tables[0].Columns, source.Tables[0].Columns, dr, source.Tables[0].Rows[i]);
                dr.EndEdit();
            }
        }


        //获得保存时的待保存的字段列表
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetSaveFieldList(IEMDataAccess dataAccess, int funId)
        {
            // "*" is the result when FormInputUIControl holds no field rows for the given function
            // id.
            string saveFieldListString = "*"; //可以不用带参数*/

            // funId is an int, so its text form goes straight into the WHERE clause.
            DataSet saveFieldListDataSet =
                dataAccess.GetDBDataSet(
                    "SELECT EMGNID,EMFieldName from FormInputUIControl where EMGNID=" + funId, null);
            if (!DataSetUtil.IsEmptyRows(saveFieldListDataSet))
            {
                saveFieldListString = "";
                foreach (DataRow field in saveFieldListDataSet.Tables[0].Rows)
                {
                    saveFieldListString += field["EMFieldName"].ToString() + ",";
                }
                // Each field name is appended with a trailing comma and the last comma is cut off.
                // Example: rows ContractNo and SignDate give "ContractNo,SignDate".
                saveFieldListString = saveFieldListString.Substring(0, saveFieldListString.Length - 1); //去最后一个,
            }
            return saveFieldListString;
        }

        //获得待保存的表的字段
        //某些存储过程可能只需要部分列
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetSaveFieldList(DataSet ds)
        {
            string saveFieldListString = "*"; //可以不用带参数*/

            // The column list is built only when DataSetUtil.IsEmptyRows reports the set as having
            // rows; otherwise "*" is returned and the schema query reads every table column.
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                saveFieldListString = "";
                foreach (DataColumn field in ds.Tables[0].Columns)
                {
                    saveFieldListString += field.ColumnName + ",";
                }
                // Example: a first table with columns Id and Amount gives "Id,Amount"; only the
                // first table's columns count.
                saveFieldListString = saveFieldListString.Substring(0, saveFieldListString.Length - 1); //去最后一个,
            }
            return saveFieldListString;
        }


        /// <summary>
        /// 根据数据集信息将数据更新数据库(非批量更新)不使用事务管理
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDataSetToDBNotTransaction(int funId, DataSet ds, DbConnection connection)
        {
            IEMDataAccess iEMDataAccess = DataAccessCreator.Create();
            DbDataAdapter dataAdapter = iEMDataAccess.GetDBDataAdapter();
            DbCommandBuilder commandBuilder = iEMDataAccess.GetDBCommandBuilder(dataAdapter);
            dataAdapter.SelectCommand = iEMDataAccess.GetDbCommand(connection);

            // Limiting the schema query to the DataSet's own columns makes the command builder's
            // UPDATE set only those columns; the list must still include the table's primary key,
            // since the builder needs key information to write the WHERE clause of an UPDATE.
            string saveFieldListString = GetSaveFieldList(ds);

            dataAdapter.SelectCommand.CommandText = @"
SELECT " + saveFieldListString + " FROM " + ds.DataSetName + @" WHERE 1<>1";
            try
            {
                // No transaction is attached to the select or the update command, so each UPDATE
                // runs on the connection by itself; rows in the Modified state are the ones sent.
                dataAdapter.UpdateCommand = commandBuilder.GetUpdateCommand();
                dataAdapter.Update(ds);

                commandBuilder.Dispose();
                dataAdapter.Dispose();
            }
            catch (Exception e)
            {
                commandBuilder.Dispose();
                dataAdapter.Dispose();
                // A failure is logged through ExceptionHandler and then rethrown unchanged, after
                // the adapter and builder are disposed.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
                throw;
            }
        }



        /// <summary>
        /// 根据数据集信息将数据更新数据库(非批量更新)
        /// </summary>
        /// <param name="funId">功能点</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDataSetToDB(int funId, DataSet ds, DbConnection connection, DbTransaction transaction)
        {
            IEMDataAccess iEMDataAccess = DataAccessCreator.Create();
            DbDataAdapter dataAdapter = iEMDataAccess.GetDBDataAdapter();
            DbCommandBuilder commandBuilder = iEMDataAccess.GetDBCommandBuilder(dataAdapter);
            dataAdapter.SelectCommand = iEMDataAccess.GetDbCommand(connection);

            // Same steps as UpdateDataSetToDBNotTransaction, except that both the schema query and
            // the generated UPDATE are attached to the caller's transaction.
            string saveFieldListString = GetSaveFieldList(ds);
            dataAdapter.SelectCommand.CommandText = "SELECT " + saveFieldListString + " FROM " + ds.DataSetName +
                                                    " WHERE 1<>1";
            dataAdapter.SelectCommand.Transaction = transaction;
            try
            {
                dataAdapter.UpdateCommand = commandBuilder.GetUpdateCommand();
                dataAdapter.UpdateCommand.Transaction = transaction;
                dataAdapter.Update(ds);

                commandBuilder.Dispose();
                dataAdapter.Dispose();
            }
            catch (Exception e)
            {
                commandBuilder.Dispose();
                dataAdapter.Dispose();
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
                throw;
            }
        }


        /// <summary>
        /// 根据数据集信息将数据更新数据库(非批量更新)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDataSetToDB(DataSet ds, DbConnection connection, DbTransaction transaction)
        {
            IEMDataAccess iEMDataAccess = DataAccessCreator.Create();
            DbDataAdapter dataAdapter = iEMDataAccess.GetDBDataAdapter();
            DbCommandBuilder commandBuilder = iEMDataAccess.GetDBCommandBuilder(dataAdapter);

            dataAdapter.SelectCommand = iEMDataAccess.GetDbCommand(connection);
            // Unlike the funId overload, the schema query uses "*", so the generated UPDATE is
            // based on every column of the database table rather than on the DataSet's columns.
            dataAdapter.SelectCommand.CommandText = "SELECT * FROM " + ds.DataSetName + " WHERE 1<>1";
            dataAdapter.SelectCommand.Transaction = transaction;
            try
            {
                dataAdapter.UpdateCommand = commandBuilder.GetUpdateCommand();
                dataAdapter.UpdateCommand.Transaction = transaction;
                dataAdapter.Update(ds);

                commandBuilder.Dispose();
                dataAdapter.Dispose();
            }
            catch (Exception e)
            {
                commandBuilder.Dispose();
                dataAdapter.Dispose();
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
                throw;
            }
        }


        /// <summary>
        /// 返回指定表的指定调用存储过程所有行和列（需要显示调用）
        /// </summary>
        /// <param name="tableName">要生成的数据集名</param>
        /// <param name="spName">存储过程名字</param>
        /// <param name="fieldNameList">指定列序列</param>
        /// <param name="values">对应列序列的值</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataSet SelectDataSetFromSP(string tableName, string spName, string[] fieldNameList,
                                                  object[] values)
        {
            IEMDataAccess iEMDataAccess = DataAccessCreator.Create();
            DbDataAdapter dataAdapter = iEMDataAccess.GetDBDataAdapter();
            try
            {
                // The command comes from the data-access object without a caller connection or
                // transaction, and the procedure's parameters are added pairwise from
                // fieldNameList and values.
                dataAdapter.SelectCommand = iEMDataAccess.GetDbCommand();
                dataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                dataAdapter.SelectCommand.CommandText = spName;
                AddParameters(dataAdapter.SelectCommand, fieldNameList, values);
                DataSet ds = new DataSet();
                dataAdapter.Fill(ds);
                // Fill names the first result table "Table"; only DataSetName is set to tableName,
                // which the insert, update and delete methods later use as the table name.
                ds.DataSetName = tableName;
                dataAdapter.Dispose();
                return ds;
            }
            catch
            {
                dataAdapter.Dispose();
                throw;
            }
        }


        /// <summary>
        /// 返回指定表所有行和列
        /// </summary>
        /// <param name="tableName">要生成的数据集名</param>
        /// <param name="sql">查询的SQL语句</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataSet SelectDataSet(string tableName, string sql)
        {
            // The result is labelled with tableName so the insert, update and delete helpers can
            // write it back to that table.
            DataSet dsResult = DataAccessCreator.Create().GetDBDataSet(sql, null);
            dsResult.DataSetName = tableName;
            return dsResult;
        }


        /// <summary>
        /// 返回指定表所有行和列（带参数）
        /// </summary>
        /// <param name="tableName">要生成的数据集名</param>
        /// <param name="sql">查询的SQL语句</param>
        /// <param name="fieldNameList">参数名数组</param>
        /// <param name="values">参数值数组</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataSet SelectDataSet(string tableName, string sql, string[] fieldNameList, object[] values)
        {
            // Names and values are paired by index; if either array is null no parameter list is
            // passed.
            DataSet dsResult = DataAccessCreator.Create().GetDBDataSet(sql, GetEMParameterList(fieldNameList, values));
            dsResult.DataSetName = tableName;
            return dsResult;
        }


        /// <summary>
        /// 生成指定数据库视图的数据集
        /// </summary>
        /// <param name="tableName">数据集名</param>
        /// <param name="fieldNames">1个或多个字段名，与values成对出现</param>
        /// <param name="values">1个或多个值</param>
        /// <param name="connection">数据库连接</param>
        /// <param name="transaction">事务</param>
        /// <returns>DataSet</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataSet SelectDataSet(string tableName, string[] fieldNames, object[] values,
                                            DbConnection connection, DbTransaction transaction)
        {
            StringBuilder SQLString = new StringBuilder();
            SQLString.Append("SELECT * FROM ");
            SQLString.Append(tableName);
            SQLString.Append(" WHERE ");
            // Parameter names are generated as @p0, @p1 and so on in field order, so values[i]
            // binds to fieldNames[i]. Example: fieldNames {ContractNo, Status} on table T gives
            // SELECT * FROM T WHERE ContractNo=@p0 AND Status=@p1.
            string[] para = new string[fieldNames.Length];
            for (int i = 0; i <= fieldNames.Length - 1; i++)
            {
                SQLString.Append(fieldNames[i]);
                SQLString.Append("=");
                para[i] = "@p" + i;
                SQLString.Append(para[i]);
                if (i < fieldNames.Length - 1)
                {
                    SQLString.Append(" AND ");
                }
            }
            // A transaction-bound read needs both objects; if either is null the query goes
            // through the data-access object instead, outside any caller transaction.
            if (connection == null || transaction == null)
            {
                return SelectDataSet(tableName, SQLString.ToString(), para, values);
            }
            else
            {
                return SelectDataSet(CommandType.Text, tableName, SQLString.ToString(), para, values, connection,
                                     transaction);
            }
        }

        /// <summary>
        /// 根据表名，字段数组，值数组获得数据集（函数无事务）
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldNames"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataSet SelectDataSet(string tableName, string[] fieldNames, object[] values)
        {
            // Passing null for connection and transaction selects the data-access path in the
            // overload above.
            return SelectDataSet(tableName, fieldNames, values, null, null);
        }


        //根据参数查询获得数据集
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataSet SelectDataSet(string strSql, EMParameterList paraList)
        {
            // No DataSetName is set here, unlike the other SelectDataSet overloads.
            return DataAccessCreator.Create().GetDBDataSet(strSql, paraList);
        }


        /// <summary>
        /// 返回指定表和条件的所有行和列
        /// </summary>
        /// <param name="tableName">返回的数据集名</param>
        /// <param name="keyFieldName">key字段名</param>
        /// <param name="keyValue">key值</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataSet SelectDataSet(string tableName, string keyFieldName, object keyValue)
        {
            string sql; //生成的SQL 语句
            EMParameterList paramList;
            // The key value travels as parameter @p1 unless it is null or DBNull, and an empty key
            // name yields a query with no rows; GetSqlStatementAndParameterList decides which.
            GetSqlStatementAndParameterList(tableName, keyFieldName, keyValue, out sql, out paramList);
            IEMDataAccess dataAccess = DataAccessCreator.Create();
            DataSet dsResult = dataAccess.GetDBDataSet(sql, paramList);
            dsResult.DataSetName = tableName;
            return dsResult;
        }

        /// <summary>
        /// 用传入的参数执行SQL语句，返回查询结果集
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="tableName">表名</param>
        /// <param name="sql">SQL语句</param>
        /// <param name="connection">数据库连接</param>
        /// <param name="transaction">事务</param>
        /// <returns>查询结果集</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataSet SelectDataSet(CommandType commandType, string tableName, string sql, DbConnection connection, DbTransaction transaction)
        {
            // Null name and value arrays make AddParameters add nothing, so sql runs without
            // parameters.
            return SelectDataSet(commandType, tableName, sql, null, null, connection, transaction);
        }


        /// <summary>
        /// 用传入的参数执行SQL语句，返回查询结果集，传值
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="tableName">表名</param>
        /// <param name="sql">SQL语句</param>
        /// <param name="fieldNameList">参数名数组</param>
        /// <param name="values">参数值数组</param>
        /// <param name="connection">数据库连接</param>
        /// <param name="transaction">事务</param>
        /// <returns>查询结果集</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataSet SelectDataSet(CommandType commandType, string tableName, string sql,
                                            string[] fieldNameList, object[] values, DbConnection connection,
                                            DbTransaction transaction)
        {
            IEMDataAccess DDataAccess = DataAccessCreator.Create();
            DbDataAdapter dataAdapter = DDataAccess.GetDBDataAdapter();
            // The command is created from the caller's connection, so connection must not be null;
            // Fill opens and closes the connection itself only when it is closed at the time of
            // the call.
            dataAdapter.SelectCommand = connection.CreateCommand();
            dataAdapter.SelectCommand.CommandType = commandType;
            dataAdapter.SelectCommand.Transaction = transaction;

            dataAdapter.SelectCommand.CommandText = sql;
            AddParameters(dataAdapter.SelectCommand, fieldNameList, values);
            DataSet ds = new DataSet();
            try
            {
                dataAdapter.Fill(ds);
                ds.DataSetName = tableName;
                dataAdapter.Dispose();
                return ds;
            }
            catch
            {
                dataAdapter.Dispose();
                throw;
            }
        }

        /// <summary>
        /// 根据表名，字段名，值返回查询出来的数据集合，注意本函数不传入连接对象
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="keyFieldName">字段名</param>
        /// <param name="keyValue">字段值</param>
        /// <param name="sql">sql语句</param>
        /// <param name="paramList">参数列表，每个元素包含参数名和参数值</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GetSqlStatementAndParameterList(string tableName, string keyFieldName, object keyValue,
                                                            out string sql, out EMParameterList paramList)
        {
            // paramList stays null except in the key-value case, and callers pass it on to mean no
            // parameters.
            paramList = null;
            // Three cases. With no key name, WHERE 1<>1 returns the columns with no rows. With a
            // null or DBNull value, IS NULL is used because = against NULL matches nothing in SQL.
            // Otherwise = @p1 with one parameter is used. Example: (Contract, Status, 3) gives
            // SELECT * FROM Contract WHERE Status=@p1 with @p1 bound to 3.
            if (string.IsNullOrEmpty(keyFieldName))
            {
                sql = "SELECT * FROM " + tableName + " WHERE 1<>1";
            }
            else
            {
                if (keyValue == null || keyValue is DBNull)
                {
                    sql = "SELECT * FROM " + tableName + " WHERE " + keyFieldName + " IS NULL";
                }
                else
                {
                    sql = "SELECT * FROM " + tableName + " WHERE " + keyFieldName + "=@p1";
                    string[] parameters = new string[] { "@p1" };
                    paramList = GetEMParameterList(parameters, new object[] { keyValue });
                }
            }
        }


        /// <summary>
        /// 根据条件返回结果
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="keyFieldName">字段名</param>
        /// <param name="keyValue">字段值</param>
        /// <param name="connection">数据库连接</param>
        /// <param name="transaction">事务</param>
        /// <returns>DataSet</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataSet SelectDataSet(string tableName, string keyFieldName, object keyValue,
                                            DbConnection connection, DbTransaction transaction)
        {
            IEMDataAccess dataAccess = DataAccessCreator.Create();
            DbDataAdapter dataAdapter = dataAccess.GetDBDataAdapter();
            string sql;
            EMParameterList paramList;
            GetSqlStatementAndParameterList(tableName, keyFieldName, keyValue, out sql, out paramList);
            // The data-access object builds the command on the caller's connection from the SQL
            // and the possibly null parameter list; the transaction is attached afterwards so the
            // read sees the changes already made in that transaction.
            dataAdapter.SelectCommand = dataAccess.GetDbCommand(connection, sql, paramList);
            dataAdapter.SelectCommand.Transaction = transaction;

            DataSet dsResult = new DataSet();
            try
            {
                dataAdapter.Fill(dsResult);
                dsResult.DataSetName = tableName;
                dataAdapter.Dispose();
                return dsResult;
            }
            catch
            {
                dataAdapter.Dispose();
                throw;
            }
        }


        /// <summary>
        /// 直接执行SQL语句，不缓存记录集
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="sql">SQL语句</param>
        /// <returns>第一行第一列的值</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object ExecuteScalar(CommandType commandType, string sql)
        {
            // No parameters and no caller connection; the data-access object runs the command and
            // returns the first column of the first row.
            return DataAccessCreator.Create().ExecuteScalar(commandType, sql, null);
        }


        /// <summary>
        /// 直接执行SQL语句，不缓存记录集
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="sql">SQL语句</param>
        /// <param name="fieldNameList">参数名数组</param>
        /// <param name="values">参数值数组</param>
        /// <returns>第一行第一列的值</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object ExecuteScalar(CommandType commandType, string sql, string[] fieldNameList, object[] values)
        {
            // If either array is null, the statement runs without parameters.
            return DataAccessCreator.Create().ExecuteScalar(commandType, sql, GetEMParameterList(fieldNameList, values));
        }

        /// <summary>
        /// 直接执行SQL语句，不缓存记录集, 带事务
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="sql">SQL语句</param>
        /// <param name="connection">数据库连接</param>
        /// <param name="transaction">事务</param>
        /// <returns>第一行第一列的值</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object ExecuteScalar(CommandType commandType, string sql, DbConnection connection,
                                           DbTransaction transaction)
        {
            // Forwards with null arrays, so no parameters are bound.
            return ExecuteScalar(commandType, sql, null, null, connection, transaction);
        }


        /// <summary>
        /// 直接执行SQL语句，不缓存记录集, 带事务
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="sql">SQL语句</param>
        /// <param name="fieldNameList">参数名数组</param>
        /// <param name="values">参数值数组</param>
        /// <param name="connection">数据库连接</param>
        /// <param name="transaction">事务</param>
        /// <returns>第一行第一列的值，出错时为null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object ExecuteScalar(CommandType commandType, string sql, string[] fieldNameList, object[] values,
                                           DbConnection connection, DbTransaction transaction)
        {
            // The command is built on the caller's connection and joined to the caller's
            // transaction before parameters are added.
            DbCommand cmd = connection.CreateCommand();
            cmd.CommandType = commandType;
            cmd.Transaction = transaction;

            cmd.CommandText = sql;
            AddParameters(cmd, fieldNameList, values);
            try
            {
                object o = cmd.ExecuteScalar();
                cmd.Dispose();
                return o;
            }
            catch (Exception e)
            {
                // Unlike the other connection-based methods, a failure is logged and not rethrown:
                // the method returns null, so a null result can mean either no row or a logged
                // error.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
                cmd.Dispose();
                return null;
            }
        }

        /// <summary>
        /// 加参数
        /// </summary>
        /// <param name="command"></param>
        /// <param name="fieldNameList"></param>
        /// <param name="values"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddParameters(DbCommand command, string[] fieldNameList, object[] values)
        {
            // Nothing is added unless both arrays are given; when they are, the loop runs over the
            // names, so values must be at least as long as fieldNameList, and extra values are
            // ignored.
            if (fieldNameList != null && values != null)
            {
                for (int i = 0; i <= fieldNameList.Length - 1; i++)
                {
                    DbParameter para = command.CreateParameter();
                    para.ParameterName = fieldNameList[i];
                    para.Value = values[i];
                    command.Parameters.Add(para);
                }
            }
        }


        /// <summary>
        /// 加参数
        /// </summary>
        /// <param name="command"></param>
        /// <param name="paraList"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddParameters(DbCommand command, EMParameterList paraList)
        {
            // paraList must not be null; the only caller here checks that before calling.
            for (int i = 0; i <= paraList.Count - 1; i++)
            {
                DbParameter para = command.CreateParameter();
                para.ParameterName = paraList[i].EMParamName;
                para.Value = paraList[i].EMParamValue;
                command.Parameters.Add(para);
            }
        }


        /// <summary>
        /// 生产参数列表
        /// </summary>
        /// <param name="fieldNameList"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static EMParameterList GetEMParameterList(string[] fieldNameList, object[] values)
        {
            // A null list is how the callers here tell the data-access object that there are no
            // parameters.
            if (fieldNameList == null || values == null)
            {
                return null;
            }
            EMParameterList paraList = new EMParameterList();
            for (int i = 0; i <= fieldNameList.Length - 1; i++)
            {
                paraList.Add(fieldNameList[i], values[i]);
            }
            return paraList;
        }

        /// <summary>
        /// 直接执行SQL语句，不缓存记录集
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="sql">SQL语句</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ExecuteNonQuery(CommandType commandType, string sql)
        {
            // The data-access object's row count is discarded here; the overload taking an
            // EMParameterList returns it.
            DataAccessCreator.Create().ExecuteNonQuery(commandType, sql, null);
        }


        //有返回的执行，只执行
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ExecuteNonQuery(CommandType commandType, string sql, EMParameterList paraList)
        {
            return DataAccessCreator.Create().ExecuteNonQuery(commandType, sql, paraList);
        }



        /// <summary>
        /// 直接执行SQL语句，不缓存记录集
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="sql">SQL语句</param>
        /// <param name="fieldNameList">参数名数组</param>
        /// <param name="values">参数值数组</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ExecuteNonQuery(CommandType commandType, string sql, string[] fieldNameList, object[] values)
        {
            // Runs outside any caller transaction; a null name or value array means no parameters.
            DataAccessCreator.Create().ExecuteNonQuery(commandType, sql, GetEMParameterList(fieldNameList, values));
        }


        /// <summary>
        /// 直接执行SQL语句，不缓存记录集
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="sql">SQL语句</param>
        /// <param name="fieldNameList">参数名数组</param>
        /// <param name="values">参数值数组</param>
        /// <param name="connection">数据库连接</param>
        /// <param name="transaction">事务</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ExecuteNonQuery(CommandType commandType, string sql, string[] fieldNameList, object[] values,
                                           DbConnection connection, DbTransaction transaction)
        {
            // Runs on the caller's connection; the command is disposed on both success and
            // failure, and any error is rethrown.
            DbCommand command = connection.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = sql;
            AddParameters(command, fieldNameList, values);
            try
            {
                command.Transaction = transaction;
                command.ExecuteNonQuery(); //必需有事务才能保存
                command.Dispose();
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }
        /// <summary>
        /// Runs sql with an optional EMParameterList. With no connection the work goes through the
        /// data-access object and the transaction is not used. With a connection the command joins
        /// the given transaction, binds parameters only when the list is non-null, and is disposed
        /// by the using block whether or not execution succeeds. The catch rethrows the exception
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ExecuteNonQuery(CommandType commandType, string sql, EMParameterList fieldNameList,
                                           DbConnection connection, DbTransaction transaction)
        {
            try
            {
                if (connection == null)
                {
                    DataAccessCreator.Create().ExecuteNonQuery(commandType, sql, fieldNameList);
                    return;
                }
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandType = commandType;
                    command.CommandText = sql;
                    command.Transaction = transaction;
                    if (fieldNameList != null)
                    {
                        AddParameters(command, fieldNameList);
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// 在WINFORM中，为了迎合数据绑定的实现，需要将数据列粘贴到另外一个数据列中
        /// </summary>
        /// <param name="targetColumns">目标数据列</param>
        /// <param name="sourceColumns">源数据列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CopyDataRow(DataColumnCollection targetColumns, DataColumnCollection sourceColumns,
                                       DataRow targetDataRow, DataRow sourceDataRow)
        {
            // Columns are matched by looking up the target column's Caption among the source
            // column names, so a target column whose caption differs from its name is filled from
            // the source column named like the caption; target columns with no match keep their
            // current value.
            for (int iTargetColumnIndex = 0; iTargetColumnIndex <= targetColumns.Count - 1; iTargetColumnIndex++)
            {
                //判断两个列的名字是否相同
                if (sourceColumns.Contains(targetColumns[iTargetColumnIndex].Caption))
                {
                    //因为用图片保存图片会出错，所以只能跳过，循环下一个
                    if (targetDataRow[iTargetColumnIndex] is byte[] &&
                        !targetDataRow[iTargetColumnIndex].Equals(DBNull.Value)
                        && sourceDataRow[targetColumns[iTargetColumnIndex].Caption].Equals(DBNull.Value))
                    {
                        // A stored binary value is kept when the source has DBNull for that
                        // column. Example: target Photo holds a byte array and source Photo is
                        // DBNull, so the bytes stay; if source Photo holds new bytes they replace
                        // the old ones.
                        continue;
                    }
                    // Values are assigned as they are, so the source value must fit the target
                    // column's type or the assignment throws.
                    targetDataRow[iTargetColumnIndex] = sourceDataRow[targetColumns[iTargetColumnIndex].Caption];
                }
            }
        }


        /// <summary>
        /// 根据单关键字按必须满足的条件返回对应数据行
        /// </summary>
        /// <param name="staffList">实体数据集</param>
        /// <param name="primaryKeyName">"需要的"关键字名</param>
        /// <param name="entityID">关键字值</param>
        /// <returns>对应条件的数据行</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataRow FindRow(DataSet staffList, string primaryKeyName, object entityID)
        {
            // Linear scan of the first table that returns the first row whose column equals
            // entityID, or null when none does.
            for (int i = 0; i <= staffList.Tables[0].Rows.Count - 1; i++)
            {
                // object.Equals compares boxed values by type as well as value. Example: a column
                // holding Int32 5 does not match an entityID of 5L, so the call returns null.
                if (staffList.Tables[0].Rows[i][primaryKeyName].Equals(entityID))
                {
                    return staffList.Tables[0].Rows[i];
                }
            }
            return null;
        }


        /// <summary>
        ///判断值是否为空值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsDBNullOrEmptyString(object value)
        {
            // A null reference returns false, since it is neither DBNull nor a string; a string of
            // spaces also returns false, because only null or zero-length strings count as empty.
            return (value is DBNull) || (value is string && string.IsNullOrEmpty((string)value));
        }
    } //end class
}
