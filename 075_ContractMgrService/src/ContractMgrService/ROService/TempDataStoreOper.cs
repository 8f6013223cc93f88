/*
 * Keeps DataSet XML under a string key in the EMTempDataStore table and reads it back. Load
 * queries the DataSet column for the key through GetDataSet and turns the query result into XML.
 * Save replaces any earlier entry by running a delete and then an insert inside one transaction.
 * Neither method throws. Each turns exceptions into a logged message in errorMsg and returns
 * false, and returns true only when no exception occurred.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ContractMgrService.ROService.Common;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;


namespace ContractMgrService.ROService
{
    internal class TempDataStoreOper : DataAccessBase
    {
        public TempDataStoreOper()
        {
        }
        /// <summary>
        /// 读取临时数据集
        /// </summary>
        public bool Load(string key,out string dataXml, out string errorMsg)
        {
            bool success = false;
            dataXml = string.Empty;
            errorMsg = string.Empty;
            try
            {
               // Success here only means no exception was thrown; the XML is built from whatever
               // the query returned.
               DataSet ds = GetDataSet(key);
               dataXml = DSXmlConvertor.GetXmlFromDS(ds);
               success = true;
            }
            catch (Exception e)
            {
                errorMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return success;
        }
        /// <summary>
        /// 存储临时数据集
        /// </summary>
        public bool Save(string key, string dataXml, out string errorMsg)
        {
            bool success = false;
            errorMsg = string.Empty;
            try
            {
                // Closing and then reopening puts the transactional connection into a freshly open
                // state whatever state earlier use left it in; BeginTransaction needs it open.
                SqlConnection conn = (SqlConnection)(base.dataAccessIntf.GetTransDbConn());
                conn.Close();
                conn.Open();
                SqlTransaction sqlTrans = conn.BeginTransaction();
                try
                {
                    // One command serves both statements, so @key, added for the delete, is still
                    // in its parameters when the insert runs.
                    SqlCommand dbCommand = conn.CreateCommand();
                    dbCommand.CommandType = System.Data.CommandType.Text;
                    dbCommand.Connection = conn;
                    dbCommand.CommandText = SqlUtil.GetDelsql("EMTempDataStore", "StoreKey=@key");
                    dbCommand.Transaction = sqlTrans;
                    SqlParameter param = new SqlParameter();
                    param.Value = key;
                    param.ParameterName = "@key";
                    dbCommand.Parameters.Add(param);
                    // Deleting first means saving key k twice leaves only the second XML under k.
                    dbCommand.ExecuteNonQuery();

                    SqlParameter param1 = new SqlParameter();
                    param1.Value = dataXml;
                    param1.ParameterName = "@DsXml";
                    dbCommand.CommandText = SqlUtil.GetInsertsql("EMTempDataStore",
                                                                  "StoreKey,DataSet,CreateDate",
                                                                  "@key,@DsXml,@CreateDate");
                    dbCommand.Parameters.Add(param1);
                    SqlParameter param2 = new SqlParameter();
                    // CreateDate is the server's local time.
                    param2.Value = DateTime.Now;
                    param2.ParameterName = "@CreateDate";
                    dbCommand.Parameters.Add(param2);
                    dbCommand.ExecuteNonQuery();
                    /*提交事物*/
                    sqlTrans.Commit();
                    success = true;
                }
                catch (Exception ex)
                {
                    // Rolling back also undoes the delete, so a failed insert leaves the previous
                    // entry for the key in place.
                    sqlTrans.Rollback();
                    errorMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                }
            }
            catch (Exception e)
            {
                // Catches failures that happen before the transaction starts, such as opening the
                // connection.
                errorMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return success;
        }

        private DataSet GetDataSet(string key)
        {
            DataSet ds;
            string curTableName = "EMTempDataStore";
            string sql = SqlUtil.GetSelSql("DataSet", curTableName, "StoreKey=@key");
            paraList.Clear();
            paraList.Add("@key", key);
            ds = base.dataAccessIntf.GetDBDataSet(sql,paraList);
            return ds;
        }
    }
}
