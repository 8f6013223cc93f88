/*
 * Tests fill Tables with Add, register answers with On or queue them in Answers, and point a
 * program DAO at the double with Attach. GetDBDataSet picks its answer in the order rules, queue,
 * in-memory query. Query parses the SQL with a regular expression, inlines the parameters into the
 * WHERE text and filters with DataTable.Select. When Failure is set, Query and ExecuteNonQuery
 * throw it, but ExecuteNonQuery records the command first. The private Adapter routes Fill to
 * Query and collects Update's changes in Updates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MinoLix.DA;
using MinoLix.DataBaseClient;

namespace MinoLix.Tests.Fakes
{
    /// <summary>
    /// Test double for IEMDataAccess: answers a query by the first rule whose SQL fragment it contains (On), else
    /// with the next queued answer (Answers), else from in-memory tables when the query is one of the SELECTs the DA
    /// classes build (SqlUtil's "SELECT f FROM t [WHERE c] [ORDER BY o]") on a table it holds, else with an empty
    /// set. It records the queries and the commands it is given and what its adapter's Update would write.
    /// </summary>
    public class InMemoryDataAccess : IEMDataAccess
    {
        /// <summary>
        /// The in-memory tables, keyed by the table name as it appears after FROM in the SQL.
        /// </summary>
        public readonly DataSet Tables = new DataSet();
        public readonly List<DataTable> Updates = new List<DataTable>();
        public readonly Queue<DataSet> Answers = new Queue<DataSet>();
        public readonly List<KeyValuePair<string, EMParameterList>> Queried = new List<KeyValuePair<string, EMParameterList>>();
        public readonly List<KeyValuePair<string, EMParameterList>> Executed = new List<KeyValuePair<string, EMParameterList>>();
        /// <summary>
        /// Rules are tried in the order they were registered and the first substring match wins, so
        /// a short fragment registered early hides later rules that contain it.
        /// </summary>
        readonly List<KeyValuePair<string, Func<EMParameterList, DataSet>>> rules = new List<KeyValuePair<string, Func<EMParameterList, DataSet>>>();
        /// <summary>
        /// Failure reaches GetDBDataSet only through Query, so a query answered by a rule or a
        /// queued answer does not throw.
        /// </summary>
        public Exception Failure;

        public InMemoryDataAccess On(string sqlPart, Func<EMParameterList, DataSet> answer)
        {
            rules.Add(new KeyValuePair<string, Func<EMParameterList, DataSet>>(sqlPart, answer));
            return this;
        }

        public InMemoryDataAccess On(string sqlPart, DataSet answer)
        {
            // The same DataSet instance is returned on every call, so changes a caller makes to it
            // are seen by later calls.
            return On(sqlPart, p => answer);
        }

        /// <summary>A data set of one table "T" of text columns.</summary>
        public static DataSet Table(string columns, params object[][] rows)
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("T");
            // Column names are split on commas without trimming, so "a, b" gives a column named "
            // b".
            foreach (string c in columns.Split(',')) t.Columns.Add(c);
            foreach (object[] r in rows) t.Rows.Add(r);
            return ds;
        }

        public static object Param(EMParameterList pl, string name)
        {
            // Returns the first parameter with that name, or null when there is none, which cannot
            // be told apart from a null value.
            foreach (EMParameter p in pl) if (p.EMParamName == name) return p.EMParamValue;
            return null;
        }

        /// <summary>Points a DAO built by the program at this double (no SQL Server runs here).</summary>
        public static T Attach<T>(T dao, InMemoryDataAccess data) where T : DAOBase
        {
            // Sets DAOBase's non-public daoService field, so every query and command of that DAO
            // goes to this double.
            typeof(DAOBase).GetField("daoService", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dao, data);
            return dao;
        }

        public static void UseLocalConnectionString()
        {
            // This sets a static setting, so it stays in effect for all code that runs afterwards
            // in the process.
            MinoLix.Common.SysConfig.DbConnectionStr = "Data Source=127.0.0.1;Initial Catalog=test;Integrated Security=false";
        }

        public DataTable Add(string name, params string[] columns)
        {
            DataTable t = Tables.Tables.Add(name);
            foreach (string c in columns)
            {
                string[] parts = c.Split(':');
                // A "name:type" entry such as "GNID:Int32" gives a System.Int32 column; a name
                // with no suffix gives a string column.
                t.Columns.Add(parts[0], parts.Length > 1 ? Type.GetType("System." + parts[1]) : typeof(string));
            }
            return t;
        }

        public DataTable Query(string sql, IEnumerable<EMParameter> parameters)
        {
            if (Failure != null) throw Failure;
            // Group 1 is the field list, 2 the table (no spaces), 3 the WHERE text (taken lazily,
            // so it stops before ORDER BY) and 4 the ORDER BY text. For example, "SELECT a, b FROM
            // T WHERE x = @x ORDER BY a" gives "a, b", "T", "x = @x" and "a".
            Match m = Regex.Match(sql.Trim(), @"^SELECT\s+(.+?)\s+FROM\s+(\S+)(?:\s+WHERE\s+(.+?))?(?:\s+ORDER BY\s+(.+))?$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            DataTable source = m.Success ? Tables.Tables[m.Groups[2].Value] : null;
            // SQL of another shape, or a table the double does not hold, returns null.
            if (source == null) return null;
            string where = m.Groups[3].Value;
            // Longer names are replaced first, so @IDName is not cut up by replacing @ID inside
            // it. Each value becomes a quoted literal with its apostrophes doubled.
            foreach (EMParameter p in (parameters ?? new EMParameter[0]).OrderByDescending(p => p.EMParamName.Length))
                where = where.Replace(p.EMParamName, "'" + Convert.ToString(p.EMParamValue).Replace("'", "''") + "'");
            // Clone copies only the schema; the result is named "Table", the name a data adapter
            // gives its first result.
            DataTable result = source.Clone();
            result.TableName = "Table";
            // With an empty WHERE or ORDER BY, Select returns every row in the table's own order.
            foreach (DataRow r in source.Select(where, m.Groups[4].Value)) result.ImportRow(r);
            string fields = m.Groups[1].Value.Trim();
            if (fields != "*")
            {
                // Only columns named exactly in the trimmed field list are kept, so an entry such
                // as "a AS b" keeps no column.
                string[] keep = fields.Split(',').Select(f => f.Trim()).ToArray();
                foreach (DataColumn c in result.Columns.Cast<DataColumn>().ToList())
                    if (!keep.Contains(c.ColumnName)) result.Columns.Remove(c);
            }
            return result;
        }

        public DataSet GetDBDataSet(string cmdtext, EMParameterList cmdparamList)
        {
            // The query is recorded before any answer is chosen, so rule-answered and queued
            // answers also show in Queried.
            Queried.Add(new KeyValuePair<string, EMParameterList>(cmdtext, cmdparamList));
            foreach (KeyValuePair<string, Func<EMParameterList, DataSet>> r in rules)
                if (cmdtext.Contains(r.Key)) return r.Value(cmdparamList);
            // A queued answer is used only when no rule matched.
            if (Answers.Count > 0) return Answers.Dequeue();
            DataSet ds = new DataSet();
            DataTable t = Query(cmdtext, cmdparamList);
            // When Query finds nothing, the result is a DataSet with no tables.
            if (t != null) ds.Tables.Add(t);
            return ds;
        }

        public DataSet GetDBDataSet(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            return GetDBDataSet(cmdtext, cmdparamList);
        }

        public DbDataReader GetDBDataReader(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            return Query(cmdtext, cmdparamList).CreateDataReader();
        }

        public DbCommand GetDbCommand(DbConnection conn, string cmdtext, EMParameterList cmdparamList)
        {
            // The command is not tied to any connection; it only carries the SQL and the
            // parameters.
            SqlCommand cmd = new SqlCommand(cmdtext);
            foreach (EMParameter p in cmdparamList) cmd.Parameters.AddWithValue(p.EMParamName, p.EMParamValue);
            return cmd;
        }

        public DbCommand GetDbCommand(string cmdtext, EMParameterList cmdparamList)
        {
            return GetDbCommand(null, cmdtext, cmdparamList);
        }

        public DbDataAdapter GetDBDataAdapter()
        {
            return new Adapter(this);
        }

        public DbCommandBuilder GetDBCommandBuilder(DbDataAdapter DA)
        {
            return null;
        }

        public DbConnection GetDbConn()
        {
            return null;
        }

        /// <summary>Fills from the in-memory tables and records what Update would write.</summary>
        private class Adapter : DbDataAdapter
        {
            private readonly InMemoryDataAccess owner;

            public Adapter(InMemoryDataAccess owner)
            {
                this.owner = owner;
            }

            public override int Fill(DataSet dataSet)
            {
                // The SqlParameters are turned back into EMParameters so that Fill goes through
                // the same Query as the other reads.
                DataTable t = owner.Query(SelectCommand.CommandText,
                    SelectCommand.Parameters.Cast<SqlParameter>().Select(p => new EMParameter(p.ParameterName, p.Value)));
                // The result is added to the caller's set, and the return value is its row count.
                dataSet.Tables.Add(t);
                return t.Rows.Count;
            }

            public override int Update(DataSet dataSet)
            {
                // Only the first table's changes are recorded; GetChanges gives null when nothing
                // changed, and the adapter then returns 0.
                DataTable changes = dataSet.Tables[0].GetChanges();
                if (changes == null) return 0;
                owner.Updates.Add(changes);
                return changes.Rows.Count;
            }
        }

        public void SetDALConnectionString(string ConnString) { }
        public DbConnection GetTransDbConn() { throw new NotSupportedException(); }
        public DbCommand GetDbCommand() { return new SqlCommand(); }
        public DbCommand GetDbCommand(DbConnection conn) { throw new NotSupportedException(); }
        public DbCommand GetDbCommand(DbConnection conn, string cmdtext) { throw new NotSupportedException(); }
        public DataSet GetDBDataSetWithSchema(string cmdtext, EMParameterList cmdparamList, SchemaType ASchemaType) { throw new NotSupportedException(); }

        public int ExecuteNonQuery(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            // The command is recorded before Failure is checked, so a failing command still
            // appears in Executed.
            Executed.Add(new KeyValuePair<string, EMParameterList>(cmdtext, cmdparamList));
            if (Failure != null) throw Failure;
            return 1;
        }

        public object ExecuteScalar(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            DataSet ds = GetDBDataSet(cmdtext, cmdparamList);
            // Returns the first column of the first row, or null when the set has no table or no
            // rows.
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;
        }
    }
}
