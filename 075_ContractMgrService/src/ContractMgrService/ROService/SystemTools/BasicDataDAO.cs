/*
 * Adds, edits and deletes rows of a dictionary table whose name is given at run time, with table
 * and key column names passed through QuoteName before they go into SQL. Save reads the whole
 * table through an adapter and returns -100 if the first incoming row's key is already there.
 * Otherwise it appends the incoming rows with the next EMSort value and writes them through a
 * command builder. UpdateSpecialBaseData loads one row by key, returns 0 when there is none and
 * -100 when ValidateModify finds no change; otherwise it copies the new values in and writes them
 * back. The two key-based methods clear and refill the inherited paraList before each query.
 */
using System;
using System.Data;
using System.Linq;
using MinoLix.Util.Str;
using System.Data.SqlClient;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.ROService.SystemTools
{
    public class BasicDataDAO : DataAccessBase
    {
        public int Save(string tableName, DataSet specialData)
        {
            int result;
            string specialSql = "select * from " + QuoteName(tableName);
            SqlCommand dbCommand = new SqlCommand();
            dbCommand.Connection = (SqlConnection)base.dataAccessIntf.GetDbConn();
            dbCommand.CommandType = System.Data.CommandType.Text;
            dbCommand.CommandText = specialSql;

            SqlDataAdapter dbDataAdapter = new SqlDataAdapter();
            SqlCommandBuilder dbCommandBuilder = new SqlCommandBuilder(dbDataAdapter);
            dbDataAdapter.SelectCommand = dbCommand;
            DataSet ds = new DataSet();
            dbDataAdapter.Fill(ds);
            int maxSort = 1;
            if (ds.Tables[0].Rows.Count > 0)//如果有排序值取得→最大值
            {
                // Takes the largest EMSort and adds one, so sorts 1, 4 and 2 give 5, and an empty
                // table gives 1; Field<int> throws if any EMSort is null.
                maxSort = ds.Tables[0].AsEnumerable().Select(r => r.Field<int>("EMSort")).Max();
                maxSort++;
            }
            // The key is whatever column the table returns first, and only the first incoming
            // row's value is checked; single quotes are doubled for the DataTable filter, so
            // O'Neil becomes O''Neil.
            string keyColumnName = ds.Tables[0].Columns[0].ColumnName;
            DataRow[] drs = ds.Tables[0].Select(keyColumnName + "='" + specialData.Tables[0].Rows[0][keyColumnName].ToString().Replace("'", "''") + "'");
            if (drs.Length > 0)//是否存在
            {
                result = -100;
            }
            else
            {
                foreach (DataRow dr in specialData.Tables[0].Rows)
                {
                    DataRow dtNew = ds.Tables[0].NewRow();
                    foreach (DataColumn dc in specialData.Tables[0].Columns)
                    {
                        // Every space is removed, not just leading and trailing ones, so "A B " is
                        // stored as "AB"; each incoming column must also exist in the table.
                        dtNew[dc.ColumnName] = dr.IsNull(dc) ? (object)DBNull.Value : dr[dc].ToString().Replace(" ", "");
                    }
                    // All rows added in one call share the same sort value.
                    dtNew["EMSort"] = maxSort;
                    ds.Tables[0].Rows.Add(dtNew);
                }
                // The command builder made from this adapter supplies the INSERT; the return value
                // is the adapter's count of rows written.
                result = dbDataAdapter.Update(ds);
            }
            dbCommand.Dispose();
            return result;
        }
        /// <summary>
        /// 修改特殊字典表
        /// </summary>
        public int UpdateSpecialBaseData(string tableName, string keyFieldName, string keyValue, DataSet specialData)
        {
            int result = 0;
            string sql = SqlUtil.GetSelSql("*", QuoteName(tableName), QuoteName(keyFieldName) + "=@KeyFieldValue");
            paraList.Clear();
            paraList.Add("@KeyFieldValue", keyValue);
            DataSet ds = new DataSet();
            SqlCommand dbCommand = (SqlCommand)dataAccessIntf.GetDbCommand(sql, paraList);
            SqlDataAdapter dbDataAdapter = (SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
            dbDataAdapter.SelectCommand = dbCommand;
            dbDataAdapter.Fill(ds);
            // No row with that key gives 0, which callers can tell apart from -100.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return result;
            }
            // The builder must be attached to the adapter before Update so that it can generate
            // the UPDATE statement.
            SqlCommandBuilder dbCommandBuilder = (SqlCommandBuilder)dataAccessIntf.GetDBCommandBuilder(dbDataAdapter);
            if (ValidateModify(ds, specialData))
            {
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    // Loops over the database columns, so specialData must contain each of them by
                    // name; only the first row on each side is used.
                    ds.Tables[0].Rows[0][dc.ColumnName] = specialData.Tables[0].Rows[0].IsNull(dc.ColumnName) ? (object)DBNull.Value : specialData.Tables[0].Rows[0][dc.ColumnName].ToString().Replace(" ", "");
                }
                result = dbDataAdapter.Update(ds);
            }
            else
            {
                result = -100;
            }
            return result;
        }
        /// <summary>
        /// Quotes with the builder's default brackets, so a]b becomes [a]]b] and cannot close the
        /// identifier early.
        /// </summary>
        private static string QuoteName(string name)
        {
            using (SqlCommandBuilder builder = new SqlCommandBuilder())
            {
                return builder.QuoteIdentifier(name);
            }
        }
        /// <summary>
        /// 修改验证
        /// </summary>
        private bool ValidateModify(DataSet oldDS, DataSet newDS)
        {
            // Returns true when the != check reports a difference in any incoming column, and
            // false when it reports none.
            bool notEqual = false;
            foreach (DataColumn dc in newDS.Tables[0].Columns)
            {
                if (oldDS.Tables[0].Rows[0][dc.ColumnName] != newDS.Tables[0].Rows[0][dc])
                {
                    notEqual = true;
                }
            }
            return notEqual;
        }
        #region 删除特殊字典表
        /// <summary>
        /// DEL
        /// </summary>
        public int DelSpecialBaseData(string tableName, string keyFieldName, string keyValue)
        {
            // Both names are quoted and the key value goes in as a parameter; the result is the
            // affected-row count from ExecuteNonQuery.
            strSql = SqlUtil.GetDelsql(QuoteName(tableName), QuoteName(keyFieldName) + "=@keyValue");
            paraList.Clear();
            paraList.Add("@keyValue", keyValue);
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
        }
        #endregion 
    }
}
