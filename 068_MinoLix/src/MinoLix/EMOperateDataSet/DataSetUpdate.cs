/*
 * Writes a DataTable back to a SQL Server table by replacing rows. It loads the whole target table
 * with its primary key and deletes each loaded row whose key values equal those of an incoming
 * row. It then appends the incoming row, and generated commands push all deletes and inserts in
 * one transaction. UpdateDataSet only picks the table out of a DataSet and delegates to
 * UpdateDataTable. The connection string is read from the AppDomain data slot "DBConnStr", which
 * must be set before any call.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using MinoLix.DA;
using System.Runtime.CompilerServices;

namespace MinoLix.EMOperateDataSet
{
    /// <summary>
    /// 表格数据集更新类
    /// </summary>
    public class DataSetUpdate : DAOBase
    {
        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqlConnection GetSqlConnection()
        {
            // If "DBConnStr" was never set, GetData returns null and ToString throws; the callers'
            // catch blocks turn that into -1 with the exception message.
            string ConnectionString = AppDomain.CurrentDomain.GetData("DBConnStr").ToString();
            return new SqlConnection(ConnectionString);
        }
        /// <summary>
        /// 表名加上标识符引号
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static string QuoteTableName(string tableName)
        {
            SqlCommandBuilder quoter = new SqlCommandBuilder();
            // Each dot-separated part is quoted on its own after any existing brackets are
            // stripped, so "dbo.Users" and "[dbo].[Users]" both become "[dbo].[Users]".
            string[] parts = tableName.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = quoter.QuoteIdentifier(parts[i].Trim().TrimStart('[').TrimEnd(']'));
            }
            return string.Join(".", parts);
        }
        /// <summary>
        /// 更新数据集中的信息
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="TableName"></param>
        /// <param name="strerr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int UpdateDataSet(DataSet ds, string TableName,out string strerr)
        {
            int rownum = -1;
            try
            {
                // With no name, the first table is written to the database table of the same
                // TableName. With a name, a missing table gives a null dt, which UpdateDataTable
                // reports as -1.
                if (TableName == null || "" == TableName)
                {
                    rownum = DataSetUpdate.UpdateDataTable(ds.Tables[0], ds.Tables[0].TableName, out strerr);
                }
                else
                {
                    rownum = DataSetUpdate.UpdateDataTable(ds.Tables[TableName], TableName, out strerr);
                }
                strerr = "";
                return rownum;
            }
            catch(Exception e)
            {
                strerr = e.Message;
                return -1;
            }
        }
        /// <summary>
        /// 更新数据表的信息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="TableName"></param>
        /// <param name="strerr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int UpdateDataTable(DataTable dt, string TableName, out string strerr)
        {
            int rownum = -1;
            string strerror = "";
            try
            {
                if (TableName != null && "" != TableName)
                {
                    DataSet myds = new DataSet();
                    SqlConnection Conn = DataSetUpdate.GetSqlConnection();
                    using (Conn)
                    {
                    Conn.Open();
                    string updateSql = "select * from " + QuoteTableName(TableName); //更新sql语句
                    SqlDataAdapter myda = new SqlDataAdapter(updateSql, Conn);
                    SqlCommandBuilder cb = new SqlCommandBuilder(myda);
                    // AddWithKey brings in the primary key. Without it, PrimaryKey is empty, the
                    // filter below stays "", and Select("") returns every row, so each incoming
                    // row would delete the whole loaded table.
                    myda.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                    myda.Fill(myds, TableName);
                    myds.AcceptChanges();
                    foreach (DataRow drdst in dt.Rows)
                    {
                        string stringWhere = "";
                        // The filter compares each key column as quoted text, e.g. key columns A
                        // and B with values 1 and x give "A='1' and B='x'". The incoming table
                        // must have a column for every key name, or the indexer throws.
                        foreach (DataColumn dcsrc in myds.Tables[0].PrimaryKey)
                        {
                            if (stringWhere == "")
                            {
                                stringWhere = stringWhere + dcsrc.ColumnName + "='" + drdst[dcsrc.ColumnName].ToString() + "'";
                            }
                            else
                            {
                                stringWhere = stringWhere + " and " + dcsrc.ColumnName + "='" + drdst[dcsrc.ColumnName].ToString() + "'";
                            }
                        }
                        DataRow[] drs;
                        drs = myds.Tables[0].Select(stringWhere);
                        // If dt holds two rows with the same key, the later one matches the row
                        // just added for the earlier one; deleting an Added row removes it
                        // outright, so the last one wins.
                        foreach (DataRow drdel in drs)
                        {
                            drdel.Delete();
                        }
                        myds.Tables[0].NewRow();
                        // ItemArray is added by position, so dt's columns must be in the target
                        // table's column order.
                        myds.Tables[0].Rows.Add(drdst.ItemArray);
                    }
                    myda.UpdateCommand = cb.GetUpdateCommand();
                    myda.InsertCommand = cb.GetInsertCommand();
                    myda.DeleteCommand = cb.GetDeleteCommand();
                    SqlTransaction trans;
                    trans = Conn.BeginTransaction();
                    try
                    {
                        // A command on a connection with a pending local transaction must be given
                        // that transaction, or executing it throws.
                        myda.UpdateCommand.Transaction = trans;
                        myda.InsertCommand.Transaction = trans;
                        myda.DeleteCommand.Transaction = trans;
                        // The result counts deletes and inserts, e.g. replacing two existing rows
                        // and adding one new row gives 2 + 3 = 5.
                        rownum = myda.Update(myds, TableName);
                        trans.Commit();
                        cb.Dispose();
                        Conn.Close();
                    }
                    catch (Exception ex)
                    {
                        // After a rollback, control falls through to the final return with strerr
                        // left empty.
                        trans.Rollback();
                    }
                    }
                }
                else
                {
                    strerror = "请正确填写表名！";
                }
            }
            catch (Exception ex)
            {
                strerr = ex.Message;
                return -1;
            }
            strerr = strerror;
            return rownum;
        }
    }
}
