using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using MinoLix.DataBaseClient;

namespace MinoLix.Tests.Entity
{
    // Records the queries an entity sends and answers them from prepared data sets; the adapter
    // keeps the data set it is asked to write instead of writing it.
    class FakeDataAccess : IEMDataAccess
    {
        public readonly List<string> Sql = new List<string>();
        public readonly List<EMParameterList> Parameters = new List<EMParameterList>();
        public readonly Queue<DataSet> Answers = new Queue<DataSet>();
        public readonly CapturingAdapter Adapter = new CapturingAdapter();

        public DataSet GetDBDataSet(string cmdtext, EMParameterList cmdparamList)
        {
            Sql.Add(cmdtext);
            Parameters.Add(cmdparamList);
            return Answers.Dequeue();
        }

        public int ExecuteNonQuery(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            Sql.Add(cmdtext);
            Parameters.Add(cmdparamList);
            return 1;
        }

        public DbDataAdapter GetDBDataAdapter() { return Adapter; }
        public DbCommandBuilder GetDBCommandBuilder(DbDataAdapter DA) { return null; }
        public DbCommand GetDbCommand() { return new SqlCommand(); }

        public void SetDALConnectionString(string ConnString) { throw new NotSupportedException(); }
        public DbConnection GetDbConn() { throw new NotSupportedException(); }
        public DbConnection GetTransDbConn() { throw new NotSupportedException(); }
        public DbCommand GetDbCommand(string cmdtext, EMParameterList cmdparamList) { throw new NotSupportedException(); }
        public DbCommand GetDbCommand(DbConnection conn) { throw new NotSupportedException(); }
        public DbCommand GetDbCommand(DbConnection conn, string cmdtext) { throw new NotSupportedException(); }
        public DbCommand GetDbCommand(DbConnection conn, string cmdtext, EMParameterList cmdparamList) { throw new NotSupportedException(); }
        public DbDataReader GetDBDataReader(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList) { throw new NotSupportedException(); }
        public DataSet GetDBDataSetWithSchema(string cmdtext, EMParameterList cmdparamList, SchemaType ASchemaType) { throw new NotSupportedException(); }
        public object ExecuteScalar(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList) { throw new NotSupportedException(); }
        public DataSet GetDBDataSet(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList) { throw new NotSupportedException(); }
    }

    class CapturingAdapter : DbDataAdapter
    {
        public DataSet Written;

        public override int Update(DataSet dataSet)
        {
            Written = dataSet;
            return 1;
        }
    }
}
