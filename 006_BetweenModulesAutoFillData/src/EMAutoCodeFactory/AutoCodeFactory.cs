/*
 * Fills the key column of each non-deleted row in a data set's first table with a new code from
 * AutoCodeBuilder. When a connection is given, the codes are made inside the caller's transaction.
 */
using System.Data;
using System.Data.Common;
using MinoLix.AutoCodeRule;
using MinoLix.DataBaseClient;

namespace EMAutoCodeFactory
{
    /// <summary>
    /// Fills the key field of the rows of a module's data set with new codes from the table's code rule
    /// (AutoCodeBuilder), inside the caller's transaction when one is given.
    /// </summary>
    public class AutoCodeFactory
    {
        private IEMDataAccess dataAccess;

        public IEMDataAccess DataAccess
        {
            get { return dataAccess; }
            set { dataAccess = value; }
        }

        public bool CreatAutoCode(DataSet ds, string tableName, string keyFieldName, int funId)
        {
            return CreatAutoCode(ds, tableName, keyFieldName, funId, null, null);
        }

        public bool CreatAutoCode(DataSet ds, string tableName, string keyFieldName, int funId, DbConnection transConn, DbTransaction trans)
        {
            // Returns false, filling nothing, when the data set is null, has no table, or its
            // first table lacks the key column. Only the first table is ever filled.
            if (ds == null || ds.Tables.Count == 0 || !ds.Tables[0].Columns.Contains(keyFieldName))
                return false;
            AutoCodeBuilder builder = new AutoCodeBuilder();
            builder.DataBaseInf = dataAccess;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Writing a field of a deleted row would throw.
                if (row.RowState == DataRowState.Deleted)
                    continue;
                string code;
                // The overload is chosen by the connection alone, so a connection with a null
                // transaction still takes the transactional path.
                bool created = transConn == null
                    ? builder.CreateNewCode(tableName, keyFieldName, out code)
                    : builder.CreateNewCode(transConn, trans, tableName, keyFieldName, out code);
                // Stops at the first failure, and rows filled before it keep their new codes.
                if (!created)
                    return false;
                row[keyFieldName] = code;
            }
            return true;
        }
    }
}
