/*
 * Server-side data access for the EMUIOtherControl table. GroupBoxServer reads rows by GNID or sID
 * and returns them as DataSet XML, inserts or updates a row taken from DataSet XML, and deletes by
 * sID. Every method works through the inherited paraList and dataAccessIntf, clearing paraList
 * first. Failures are reported as a false return, not a thrown exception: each method catches
 * everything, logs it through ExceptionHandler and puts the message in errMsg. Column names from
 * incoming XML are checked before being placed into SQL text, while all values travel as
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using ContractMgrService.ROService.Common;


namespace ContractMgrService.ROService.DataVindicateServer
{
    internal class GroupBoxServer : DataAccessBase
    {
        #region IGroupBoxService Members

        /// <summary>
        /// Returns every row whose GNID equals funId. The result is true whenever the query runs,
        /// even when no rows match.
        /// </summary>
        public bool GetData(int funId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                string sqlText = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMUIOtherControl", "GNID=@funId");

                // paraList is a field shared by all methods on this object, so it has to be
                // emptied before each new parameter set.
                paraList.Clear();
                paraList.Add("@funId", funId);

                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sqlText, paraList));
                result = true;
            }
            catch (System.Exception exc)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(exc);
            }

            return result;            
        }

        /// <summary>
        /// Same as the funId overload but matches on sID, the key that Modify and Delete also use.
        /// </summary>
        public bool GetData(string keyValue, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                string sqlText = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMUIOtherControl", "sID=@keyValue");

                paraList.Clear();
                paraList.Add("@keyValue", keyValue);

                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sqlText, paraList));
                result = true;
            }
            catch (System.Exception exc)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(exc);
            }

            return result;


        }

        public bool Add(string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            try
            {
                DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);
                // A payload with no rows returns false and leaves errMsg empty, the same outcome
                // as an insert that affects no rows.
                if (DataSetUtil.IsEmptyRows(ds))
                {
                    result = false;
                }
                else
                {
                    StringBuilder columns = new StringBuilder();
                    StringBuilder values = new StringBuilder();

                    // Only the first row of the first table is inserted; any further rows are
                    // ignored.
                    DataRow dr = ds.Tables[0].Rows[0];

                    paraList.Clear();
                    foreach (DataColumn col in ds.Tables[0].Columns)
                    {
                        // Column names go straight into the SQL text, so they are validated here.
                        // A bad name throws, and the catch below turns that into false plus
                        // errMsg.
                        CheckColumnName(col.ColumnName);
                        columns.Append(col.ColumnName);
                        columns.Append(",");

                        // A fresh GUID with its dashes removed (32 hex digits) is appended so
                        // every parameter name is unique. For example, column sName binds as
                        // @sName followed by those digits.
                        string colPara = Guid.NewGuid().ToString().Replace("-", "");
                        // Null cells bind as DBNull; every other value is bound as its ToString()
                        // text.
                        paraList.Add("@" + col.ColumnName + colPara, dr.IsNull(col.ColumnName) ? (object)DBNull.Value : dr[col.ColumnName].ToString());
                        values.Append("@" + col.ColumnName + colPara);
                        values.Append(",");
                    }
                    // Drops the trailing comma the loop leaves behind, so "a,b," becomes "a,b";
                    // the same happens to the values list below.
                    columns.Remove(columns.Length - 1, 1);
                    values.Remove(values.Length - 1, 1);

                    string sqlInsertText = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMUIOtherControl", columns.ToString(), values.ToString());

                    // Success means at least one row was affected.
                    int insRet = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sqlInsertText, paraList);
                    if (insRet > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch (System.Exception exc)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(exc);
            }

            return result;
        }

        public bool Modify(string ID, string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            try
            {
                DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);
                // Goes on only when the XML parsed into at least one table holding no more than
                // one row; any other shape returns false with an empty errMsg.
                if ((null != ds) && (ds.Tables.Count > 0) && ds.Tables[0].Rows.Count <= 1)
                {
                    StringBuilder columns = new StringBuilder();
                    DataRow dr = ds.Tables[0].Rows[0];

                    paraList.Clear();
                    foreach (DataColumn col in ds.Tables[0].Columns)
                    {
                        CheckColumnName(col.ColumnName);
                        string colPara = Guid.NewGuid().ToString().Replace("-", "");
                        columns.Append(col.ColumnName);
                        // Each column adds a pair such as sName=@sName plus the 32 hex digits,
                        // followed by a comma.
                        columns.Append("=@" + col.ColumnName + colPara);
                        columns.Append(",");
                        paraList.Add("@" + col.ColumnName + colPara, dr.IsNull(col.ColumnName) ? (object)DBNull.Value : dr[col.ColumnName].ToString());

                    }
                    columns.Remove(columns.Length - 1, 1);

                    // The update is keyed on sID. Because column parameters carry a GUID suffix, a
                    // data column named ID cannot clash with the plain @ID added next.
                    string sqlUpdateText = MinoLix.Util.Str.SqlUtil.GetUpdatesql("EMUIOtherControl", columns.ToString(), "sID=@ID");
                    paraList.Add("@ID", ID);
                    int updRet = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sqlUpdateText, paraList);

                    // Zero affected rows, for example an ID with no matching sID, gives false with
                    // an empty errMsg.
                    if (updRet > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (System.Exception exc)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(exc);
            }

            return result;
        }

        public bool Delete(string ID, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            try
            {
                // Deletes by sID. When no row matches, ExecuteNonQuery reports 0 and the method
                // returns false with errMsg empty.
                string sqlDeleteText = MinoLix.Util.Str.SqlUtil.GetDelsql("EMUIOtherControl", "sID=@ID");
                paraList.Clear();
                paraList.Add("@ID", ID);
                int decRet = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sqlDeleteText, paraList);
                if (decRet > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (System.Exception exc)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(exc);
            }
            return result;

        }

        /// <summary>
        /// Accepts only letters, digits and underscore, and rejects null or empty.
        /// char.IsLetterOrDigit also admits non-Latin letters, so a name like 合同状态 passes, while a
        /// space, dash or bracket throws.
        /// </summary>
        private static void CheckColumnName(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                throw new ArgumentException("Invalid column name.");
            }
            foreach (char c in columnName)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                {
                    throw new ArgumentException("Invalid column name: " + columnName);
                }
            }
        }

        #endregion
    }
}
