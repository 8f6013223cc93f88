/*
 * Declares what callers use to reach a database without naming a provider: set a connection
 * string, get connections, commands and adapters, and run SQL or stored procedures. Results come
 * back as a reader, a DataSet, a row count or a scalar. ZALMETECFactory returns instances of it,
 * and parameters travel as EMParameterList.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace MinoLix.DataBaseClient
{
  public interface IEMDataAccess
  {
    void SetDALConnectionString(string ConnString);

    DbConnection GetDbConn();

    DbConnection GetTransDbConn();

    DbCommand GetDbCommand();

    DbCommand GetDbCommand(string cmdtext, EMParameterList cmdparamList);

    DbCommand GetDbCommand(DbConnection conn);

    DbCommand GetDbCommand(DbConnection conn, string cmdtext);

    DbCommand GetDbCommand(DbConnection conn, string cmdtext, EMParameterList cmdparamList);

    DbDataAdapter GetDBDataAdapter();

    DbDataReader GetDBDataReader(
      CommandType cmdtype,
      string cmdtext,
      EMParameterList cmdparamList);

    DataSet GetDBDataSet(string cmdtext, EMParameterList cmdparamList);

    DataSet GetDBDataSetWithSchema(
      string cmdtext,
      EMParameterList cmdparamList,
      SchemaType ASchemaType);

    int ExecuteNonQuery(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList);

    object ExecuteScalar(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList);

    DbCommandBuilder GetDBCommandBuilder(DbDataAdapter DA);

    DataSet GetDBDataSet(
      CommandType cmdtype,
      string cmdtext,
      EMParameterList cmdparamList);
  }
}
