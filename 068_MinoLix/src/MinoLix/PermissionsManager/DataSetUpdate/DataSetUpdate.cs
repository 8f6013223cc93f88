/*
 * Writes in-memory data back to a SQL Server table. SetDataTable turns a list of objects into a
 * DataTable whose columns copy the properties, and UpdateDataSet hands its first table to
 * UpdateDataTable. That method loads the live table, and each incoming row replaces the stored row
 * with the same primary key as a delete plus an insert, all inside one transaction. Errors come
 * back as a -1 result with message text, not as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Data;
using NLog;

namespace MinoLix.PermissionsManager.DataSetUpdate
{
    public class DataSetUpdate
    {
        /// <summary>
        /// 根据列表取得表
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public DataTable SetDataTable(List<object> obj)
        {
            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                // The columns come from the first object's properties only, so every item must
                // expose the same property names. An empty list throws here and the method returns
                // null.
                PropertyInfo[] properties = obj[0].GetType().GetProperties();  //得到列表的第一个对象映射到的表的字段名
                foreach (PropertyInfo propertyitem in properties)  //将对象的属性映射到DataTable,补充DataTable的列，以便将对象表属性及其值逐个添加到DataTable
                {
                    DataColumn item = new DataColumn();
                    item.ColumnName = propertyitem.Name;
                    item.Caption = propertyitem.Name;
                    // Each column keeps the property's own type. A Nullable property type is not
                    // accepted by DataColumn, and that exception also ends in a null result.
                    item.DataType = propertyitem.PropertyType;
                    dt.Columns.Add(item);
                }
                for (int i = 0; i < obj.Count; i++)
                {
                    DataRow row = dt.NewRow();
                    // Each object's own properties are read again, so an object of another type
                    // with a property the first lacks fails the row assignment.
                    PropertyInfo[] prs = obj[i].GetType().GetProperties();  //当前对象的Property
                    foreach (PropertyInfo pr in prs)
                    {
                        object val = pr.GetValue(obj[i], null);//获取属性的值
                        if (val == null || val == System.DBNull.Value)
                        {
                            row[pr.Name] = 0;
                        }
                        else if (pr.PropertyType.Equals(typeof(string)))
                        {
                            // String values are trimmed before they are stored.
                            val = pr.GetValue(obj[i], null).ToString().Trim();
                        }
                        else if (pr.PropertyType.Equals(typeof(int)))
                        {
                            val = Convert.ToInt32(pr.GetValue(obj[i], null).ToString().Trim() == "" ? 0 : pr.GetValue(obj[i], null));
                        }
                        else if (pr.PropertyType.Equals(typeof(decimal)))
                        {
                            val = Convert.ToDecimal(pr.GetValue(obj[i], null).ToString().Trim() == "" ? 0 : pr.GetValue(obj[i], null));
                        }
                        else if (pr.PropertyType.Equals(typeof(DateTime)))
                        {
                            // The value is formatted to whole seconds and parsed again, which
                            // drops any fraction of a second.
                            val = Convert.ToDateTime(Convert.ToDateTime(pr.GetValue(obj[i], null).ToString().Trim() == "" ? 0 : pr.GetValue(obj[i], null)).ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else if (pr.PropertyType.Equals(typeof(Double)))
                        {
                            val = Convert.ToDouble(pr.GetValue(obj[i], null).ToString().Trim() == "" ? 0 : pr.GetValue(obj[i], null));
                        }
                        else if (pr.PropertyType.Equals(typeof(Boolean)))
                        {
                            val = Convert.ToBoolean(pr.GetValue(obj[i], null).ToString().Trim() == "" ? 0 : pr.GetValue(obj[i], null));
                        }
                        row[pr.Name] = val;
                    }
                    dt.Rows.Add(row);
                }
                // Accepting changes marks the rows as unchanged, so the table describes data, not
                // pending edits.
                dt.AcceptChanges();
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        //这是获取方法所用数据库连接的配置
        private SqlConnection GetSqlConnection()
        {
            //获取数据库连接字符串
            string cnSqlStr = AppDomain.CurrentDomain.GetData("DBConnStr").ToString();
            return new SqlConnection(cnSqlStr);
        }

        //按数据库中的对象解析表名，返回带架构的限定名
        private static string ResolveTableName(SqlConnection cnSql, string TableName)
        {
            // object_id checks that the name is a real object, and quotename brackets the schema
            // and the name, so only a resolved, quoted identifier is ever put into the select
            // text.
            using (SqlCommand cmd = new SqlCommand("select quotename(object_schema_name(object_id(@name))) + '.' + quotename(object_name(object_id(@name)))", cnSql))
            {
                cmd.Parameters.Add("@name", SqlDbType.NVarChar, 776).Value = TableName;
                object result = cmd.ExecuteScalar();
                // An unknown name makes object_id NULL, and so the whole expression is NULL.
                if (result == null || result == DBNull.Value)
                {
                    throw new ArgumentException("表不存在: " + TableName);
                }
                return (string)result;
            }
        }

        /// <summary>
        /// 根据表提交表的修改
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="TableName">表名</param>
        /// <param name="strerr">返回异常信息</param>
        /// <returns></returns>
        public int UpdateDataSet(DataSet ds, string TableName, out string strerr)
        {
            int reTemp = -1;
            try
            {
                // A null or empty name falls back to the first table's own TableName, so that name
                // must match a database table.
                if (TableName == null || TableName == "")
                {
                    //获取传入DataSet中的第一个表
                    reTemp = UpdateDataTable(ds.Tables[0], ds.Tables[0].TableName, out strerr);
                }
                else
                {
                    reTemp = UpdateDataTable(ds.Tables[0], TableName, out strerr);
                }
            }
            catch (Exception ex)
            {
                strerr = ex.Message;
                return -1;
            }
            strerr = "";
            return reTemp;
        }


        public int UpdateDataTable(DataTable dt, string TableName, out string strerr)
        {
            int reTemp = -1;
            SqlConnection cnSql = null;
            try
            {
                DataSet ds = new DataSet();
                cnSql = GetSqlConnection();
                cnSql.Open();

                //准备查询
                string selectStr = "select * from " + ResolveTableName(cnSql, TableName);
                SqlDataAdapter myDaUpdate = new SqlDataAdapter(selectStr, cnSql);
                SqlCommandBuilder builderUpdate = new SqlCommandBuilder(myDaUpdate);
                // AddWithKey loads the primary key, which both the row matching below and the
                // generated update and delete commands depend on.
                myDaUpdate.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                myDaUpdate.Fill(ds, TableName);
                // With the loaded rows marked unchanged, only the deletes and inserts added below
                // are sent to the database.
                ds.AcceptChanges();
                foreach (DataRow drsub in dt.Rows)
                {
                    string StrSelect = "";
                    // Builds a Select filter of the form Id='5' and Code='A' from every
                    // primary-key column; doubling single quotes keeps values such as O'Neil from
                    // breaking the filter.
                    foreach (DataColumn coltemp in ds.Tables[0].PrimaryKey)
                    {
                        //此处判断为了实现where 字句 从第二个开始连接加入 and = 条件
                        if (StrSelect == "")
                        {
                            StrSelect += coltemp.ColumnName + "='" + drsub[coltemp.ColumnName].ToString().Replace("'", "''") + "'";
                        }
                        else
                        {
                            StrSelect += " and " + coltemp.ColumnName + "='" + drsub[coltemp.ColumnName].ToString().Replace("'", "''") + "'";
                        }
                    }
                    DataRow[] selectDRupdate = ds.Tables[0].Select(StrSelect);

                    // Matching rows are only marked deleted, so Update later sends DELETE
                    // statements for them.
                    foreach (DataRow DRUPtemp in selectDRupdate)
                    {
                        DRUPtemp.Delete();
                    }
                    ds.Tables[0].NewRow();
                    // The incoming values are then added as a new row. For example, an incoming
                    // row with key Id=5 becomes a DELETE of the stored row followed by an INSERT
                    // of the new values.
                    ds.Tables[0].Rows.Add(drsub.ItemArray);
                }
                // The commands are generated from the filled select and its key columns, and they
                // must exist before they can be enlisted in the transaction.
                myDaUpdate.UpdateCommand = builderUpdate.GetUpdateCommand();
                myDaUpdate.InsertCommand = builderUpdate.GetInsertCommand();
                myDaUpdate.DeleteCommand = builderUpdate.GetDeleteCommand();
                SqlTransaction myUpdateTrans = cnSql.BeginTransaction();

                try
                {
                    myDaUpdate.UpdateCommand.Transaction = myUpdateTrans;
                    myDaUpdate.InsertCommand.Transaction = myUpdateTrans;
                    myDaUpdate.DeleteCommand.Transaction = myUpdateTrans;
                    // Update returns the number of rows affected, deletes and inserts together,
                    // and this becomes the result.
                    reTemp = myDaUpdate.Update(ds, TableName);
                    myUpdateTrans.Commit();
                    builderUpdate.Dispose();
                    cnSql.Close();
                }
                catch (Exception ex)
                {
                    LogManager.GetCurrentClassLogger().Debug(ex);
                    // On failure the transaction is rolled back and the exception goes only to the
                    // debug log, so the method still returns the initial -1 with an empty message.
                    myUpdateTrans.Rollback();
                }
            }
            catch (Exception ex)
            {
                strerr = ex.Message;
                return -1;
            }
            finally
            {
                // The connection is disposed on every path, including when an exception happens
                // before the transaction starts.
                if (cnSql != null) cnSql.Dispose();
            }
            strerr = "";
            return reTemp;
        }
    }
}
