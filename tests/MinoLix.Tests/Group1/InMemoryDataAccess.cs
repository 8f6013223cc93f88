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

namespace MinoLix.Tests.Group1
{
    /// <summary>
    /// Test double for IEMDataAccess: answers the SELECTs the DA classes build (SqlUtil's
    /// "SELECT f FROM t [WHERE c] [ORDER BY o]") from in-memory tables, and records adapter updates.
    /// </summary>
    public class InMemoryDataAccess : IEMDataAccess
    {
        public readonly DataSet Tables = new DataSet();
        public readonly List<DataTable> Updates = new List<DataTable>();
        public Exception Failure;

        /// <summary>Points a DAO built by the program at this double (no SQL Server runs here).</summary>
        public static T Attach<T>(T dao, InMemoryDataAccess data) where T : DAOBase
        {
            typeof(DAOBase).GetField("daoService", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dao, data);
            return dao;
        }

        public static void UseLocalConnectionString()
        {
            MinoLix.Common.SysConfig.DbConnectionStr = "Data Source=127.0.0.1;Initial Catalog=test;Integrated Security=false";
        }

        public DataTable Add(string name, params string[] columns)
        {
            DataTable t = Tables.Tables.Add(name);
            foreach (string c in columns)
            {
                string[] parts = c.Split(':');
                t.Columns.Add(parts[0], parts.Length > 1 ? Type.GetType("System." + parts[1]) : typeof(string));
            }
            return t;
        }

        public DataTable Query(string sql, IEnumerable<EMParameter> parameters)
        {
            if (Failure != null) throw Failure;
            Match m = Regex.Match(sql.Trim(), @"^SELECT\s+(.+?)\s+FROM\s+(\S+)(?:\s+WHERE\s+(.+?))?(?:\s+ORDER BY\s+(.+))?$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) throw new NotSupportedException(sql);
            DataTable source = Tables.Tables[m.Groups[2].Value];
            string where = m.Groups[3].Value;
            foreach (EMParameter p in (parameters ?? new EMParameter[0]).OrderByDescending(p => p.EMParamName.Length))
                where = where.Replace(p.EMParamName, "'" + Convert.ToString(p.EMParamValue).Replace("'", "''") + "'");
            DataTable result = source.Clone();
            result.TableName = "Table";
            foreach (DataRow r in source.Select(where, m.Groups[4].Value)) result.ImportRow(r);
            string fields = m.Groups[1].Value.Trim();
            if (fields != "*")
            {
                string[] keep = fields.Split(',').Select(f => f.Trim()).ToArray();
                foreach (DataColumn c in result.Columns.Cast<DataColumn>().ToList())
                    if (!keep.Contains(c.ColumnName)) result.Columns.Remove(c);
            }
            return result;
        }

        public DataSet GetDBDataSet(string cmdtext, EMParameterList cmdparamList)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(Query(cmdtext, cmdparamList));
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
                DataTable t = owner.Query(SelectCommand.CommandText,
                    SelectCommand.Parameters.Cast<SqlParameter>().Select(p => new EMParameter(p.ParameterName, p.Value)));
                dataSet.Tables.Add(t);
                return t.Rows.Count;
            }

            public override int Update(DataSet dataSet)
            {
                DataTable changes = dataSet.Tables[0].GetChanges();
                if (changes == null) return 0;
                owner.Updates.Add(changes);
                return changes.Rows.Count;
            }
        }

        public void SetDALConnectionString(string ConnString) { }
        public DbConnection GetTransDbConn() { throw new NotSupportedException(); }
        public DbCommand GetDbCommand() { throw new NotSupportedException(); }
        public DbCommand GetDbCommand(DbConnection conn) { throw new NotSupportedException(); }
        public DbCommand GetDbCommand(DbConnection conn, string cmdtext) { throw new NotSupportedException(); }
        public DataSet GetDBDataSetWithSchema(string cmdtext, EMParameterList cmdparamList, SchemaType ASchemaType) { throw new NotSupportedException(); }
        public int ExecuteNonQuery(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList) { throw new NotSupportedException(); }
        public object ExecuteScalar(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList) { throw new NotSupportedException(); }
    }
}
