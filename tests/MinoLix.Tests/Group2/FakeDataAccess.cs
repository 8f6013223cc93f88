using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MinoLix.DataBaseClient;

namespace MinoLix.Tests.Group2
{
    /// <summary>
    /// An IEMDataAccess that answers queries from rules (first rule whose text the SQL contains)
    /// and records every statement it is given.
    /// </summary>
    class FakeDataAccess : IEMDataAccess
    {
        readonly List<KeyValuePair<string, Func<EMParameterList, DataSet>>> rules = new List<KeyValuePair<string, Func<EMParameterList, DataSet>>>();
        public readonly List<KeyValuePair<string, EMParameterList>> Executed = new List<KeyValuePair<string, EMParameterList>>();
        public readonly List<string> Queried = new List<string>();

        public FakeDataAccess On(string sqlPart, Func<EMParameterList, DataSet> answer)
        {
            rules.Add(new KeyValuePair<string, Func<EMParameterList, DataSet>>(sqlPart, answer));
            return this;
        }

        public FakeDataAccess On(string sqlPart, DataSet answer)
        {
            return On(sqlPart, p => answer);
        }

        public static DataSet Table(string columns, params object[][] rows)
        {
            var ds = new DataSet();
            var t = ds.Tables.Add("T");
            foreach (var c in columns.Split(',')) t.Columns.Add(c);
            foreach (var r in rows) t.Rows.Add(r);
            return ds;
        }

        public static object Param(EMParameterList pl, string name)
        {
            foreach (var p in pl) if (p.EMParamName == name) return p.EMParamValue;
            return null;
        }

        public DataSet GetDBDataSet(string cmdtext, EMParameterList cmdparamList)
        {
            Queried.Add(cmdtext);
            foreach (var r in rules)
                if (cmdtext.Contains(r.Key)) return r.Value(cmdparamList);
            return new DataSet();
        }

        public DataSet GetDBDataSet(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            return GetDBDataSet(cmdtext, cmdparamList);
        }

        public int ExecuteNonQuery(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            Executed.Add(new KeyValuePair<string, EMParameterList>(cmdtext, cmdparamList));
            return 1;
        }

        public object ExecuteScalar(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            var ds = GetDBDataSet(cmdtext, cmdparamList);
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;
        }

        public void SetDALConnectionString(string ConnString) { }
        public DbConnection GetDbConn() { throw new NotSupportedException(); }
        public DbConnection GetTransDbConn() { throw new NotSupportedException(); }
        public DbCommand GetDbCommand() { throw new NotSupportedException(); }
        public DbCommand GetDbCommand(string cmdtext, EMParameterList cmdparamList) { throw new NotSupportedException(); }
        public DbCommand GetDbCommand(DbConnection conn) { throw new NotSupportedException(); }
        public DbCommand GetDbCommand(DbConnection conn, string cmdtext) { throw new NotSupportedException(); }
        public DbCommand GetDbCommand(DbConnection conn, string cmdtext, EMParameterList cmdparamList) { throw new NotSupportedException(); }
        public DbDataAdapter GetDBDataAdapter() { throw new NotSupportedException(); }
        public DbDataReader GetDBDataReader(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList) { throw new NotSupportedException(); }
        public DataSet GetDBDataSetWithSchema(string cmdtext, EMParameterList cmdparamList, SchemaType ASchemaType) { throw new NotSupportedException(); }
        public DbCommandBuilder GetDBCommandBuilder(DbDataAdapter DA) { throw new NotSupportedException(); }
    }
}
