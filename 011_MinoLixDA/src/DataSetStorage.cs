using System;
using System.Data;
using System.Data.Common;
using MinoLix.Util.Str;

namespace MinoLix.DA
{
    /// <summary>
    /// Fill data set or save data set to the specified data base table or view.  
    /// </summary>
    public class DataSetStorage : DAOBase 
    {
        /// <summary>
        /// Get one field from the table using primary Key condition.
        /// </summary>
        /// <returns>Value.</returns>
        public object GetOneRowOneFieldFromTable(string tableName, string primaryKey, string selectedField, string primaryKeyValue)
        {
            try
            {
                // Only the key value is parameterised; table, key and field names are joined into
                // the SQL text as given.
                string selSql = SqlUtil.GetSelSql(selectedField, tableName, primaryKey + "=@primaryKeyValue");
                // ParamList is shared by the instance, so it is cleared before "@primaryKeyValue"
                // is added.
                ParamList.Clear();
                ParamList.Add("@primaryKeyValue", primaryKeyValue);
                return DaoService.ExecuteScalar(CommandType.Text, selSql, ParamList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fill DataSet by Table or DataView name.
        /// </summary>
        /// <param name="tableName">Database table or view name.</param>
        /// <param name="primaryKey">Primary key name.</param>
        /// <param name="primaryKeyValue">Primary key value.</param>
        /// <returns>Filled data set object.</returns>
        public DataSet GetDataSetFromOneTable(string tableName, string primaryKey, string primaryKeyValue)
        {
            try
            {
                string selSql = SqlUtil.GetSelSql("*", tableName, primaryKey + "=@primaryKeyValue");
                ParamList.Clear();
                ParamList.Add("@primaryKeyValue", primaryKeyValue);
                DataSet ds = DaoService.GetDBDataSet(selSql, ParamList);
                // The table name is stored as the data set name because the update methods build
                // their SELECT from it.
                ds.DataSetName = tableName;
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Save the data set to its data base table or view without transaction.
        /// </summary>
        /// <param name="ds">Data set object to save.</param>
        /// <returns></returns>
        public void UpdateDataSetToDBNonTra(DataSet ds)
        {
            DbDataAdapter ad = DaoService.GetDBDataAdapter();
            DbCommandBuilder comBuilder = DaoService.GetDBCommandBuilder(ad);
            DbConnection conn = DaoService.GetDbConn();

            // "WHERE 1<>1" returns no rows; the command builder only needs the schema to generate
            // insert, update and delete commands.
            ad.SelectCommand = DaoService.GetDbCommand(conn, "SELECT * FROM " + ds.DataSetName + " WHERE 1<>1");

            try
            {
                // The connection is not opened here, so the adapter opens and closes it around the
                // update.
                ad.Update(ds);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Save the data set to its data base table or view with new transaction.
        /// </summary>
        /// <param name="ds">Data set object to save.</param>
        /// <returns></returns>
        public void UpdateDataSetToDBWithTra(DataSet ds)
        {
            DbDataAdapter ad = DaoService.GetDBDataAdapter();
            DbCommandBuilder comBuilder = DaoService.GetDBCommandBuilder(ad);

            using (DbConnection conn = DaoService.GetDbConn())
            {
                conn.Open();
                // The transaction must be set on the select command before Update so the generated
                // commands join it.
                DbTransaction transaction = conn.BeginTransaction();
                ad.SelectCommand = DaoService.GetDbCommand(conn, "SELECT * FROM " + ds.DataSetName + " WHERE 1<>1");
                ad.SelectCommand.Transaction = transaction;

                try
                {
                    ad.Update(ds);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    try
                    {
                        // A rollback failure replaces the original exception, which is then lost.
                        transaction.Rollback();
                    }
                    catch (Exception ex1)
                    {
                        throw ex1;
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Save the data set to its database table or view with the excited transcation.
        /// </summary>
        /// <param name="ds">Data set object to save.</param>
        /// <param name="transaction">The exited transcation.</param>
        /// <returns></returns>
        public void UpdateDataSetToDBTraAtOut(DataSet ds, DbTransaction transaction)
        {
            DbDataAdapter ad = DaoService.GetDBDataAdapter();
            DbCommandBuilder comBuilder = DaoService.GetDBCommandBuilder(ad);

            // The caller owns the transaction and its connection; this method neither commits,
            // rolls back nor closes them.
            ad.SelectCommand = DaoService.GetDbCommand(transaction.Connection, "SELECT * FROM " + ds.DataSetName + " WHERE 1<>1");
            ad.SelectCommand.Transaction = transaction;

            ad.Update(ds);
        }
    }
}
