/*
 * Implements IEMDataAccess for SQL Server by having EMDataAccessHelper create objects from the
 * SqlClient class names and casting the results to SqlClient types. Each instance caches one
 * SqlConnection in DALConnection: GetDbConn creates it on first use, and GetTransDbConn replaces
 * it every time. The execute and fill methods all run on that shared connection.
 * SetDALConnectionString must come before the first connection, because the string is copied into
 * a connection only when the connection is created. The execute and fill methods open the
 * connection if needed, bind parameters through SetCommandparam, run, and close it;
 * GetDBDataReader returns with the connection still open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace MinoLix.DataBaseClient
{
    /// <summary>
    /// EM数据访问组件，只提供SQLSERVER2005数据库访问
    /// 这个类实现了IEMDataAccess的所有数据库访问接口
    /// </summary>
    class EMSQLDataAccess:IEMDataAccess
    {
        /// <summary>
        /// Shared by every command built through GetDbConn; it is null until the first connection
        /// request.
        /// </summary>
        SqlConnection DALConnection;
        string strConnectionString;   //Connection的连讧句

        #region 相关接口的实现

        /// <summary>
        /// 设置DALServer的链接讧
        /// </summary>
        /// <param name="ConnString">连讧</param>
        public void SetDALConnectionString(string ConnString)
        {
            this.strConnectionString = ConnString;
        }

        /// <summary>
        /// 创建一个链接Connection
        /// </summary>
        /// <returns>已创建的Connection</returns>
        public DbConnection GetDbConn()
        {
            // Reuses the cached connection, so a connection string set later does not reach it
            // until GetTransDbConn replaces it.
            if (DALConnection == null)
                DALConnection = (SqlConnection)GetTransDbConn();
            return DALConnection;
        }

        public DbConnection GetTransDbConn()
        {
            EMDataAccessHelper dh = new EMDataAccessHelper();
            dh.DALConnectionString = this.strConnectionString;
            // Setting the class name also makes the helper choose the SqlCommand, SqlParameter and
            // SqlDataAdapter names.
            dh.DALConnClassName = "SqlClient.SqlConnection";
            // Overwrites the cached field, so after this call GetDbConn returns this new
            // connection instead of the earlier one.
            DALConnection = (SqlConnection)dh.GetConn();
            return DALConnection;
        }

        /// <summary>
        /// 一个方法，创建一个Command
        /// </summary>
        /// <returns>已创建的Command</returns>
        public DbCommand GetDbCommand()
        {
            SqlCommand cmd;
             EMDataAccessHelper dh = new EMDataAccessHelper();
             dh.DALConnectionString = this.strConnectionString;
             // Without this the helper's command class name stays null and command creation cannot
             // resolve a type.
             dh.DALConnClassName = "SqlClient.SqlConnection";
             cmd = (SqlCommand)dh.GetDbCommand((SqlConnection)this.GetDbConn());
             return cmd;  
        }

        /// <summary>
        /// 一个方法，创建一个Command
        /// </summary>
        /// <param name="cmdtext">执行命命</param>
        /// <param name="cmdparamList">Command对应的参数名>集合</param>
        /// <returns>已创建的Command</returns>
        public DbCommand GetDbCommand(string cmdtext, EMParameterList cmdparamList)
        {
            // Runs on the shared connection; SetCommandparam clears any parameters before it adds
            // the list's entries.
            SqlCommand cmd = (SqlCommand)this.GetDbCommand();
            cmd.CommandText = cmdtext;
            SetCommandparam(cmdparamList, cmd);
            return cmd;
        }

        public DbCommand GetDbCommand(DbConnection conn)
        {
            SqlCommand cmd;
            EMDataAccessHelper dh = new EMDataAccessHelper();
            dh.DALConnectionString = this.strConnectionString;
            dh.DALConnClassName = "SqlClient.SqlConnection";
            // Binds the command to the caller's connection, which may come from GetTransDbConn
            // rather than the cache; a non-SQL connection makes the cast throw
            // InvalidCastException.
            cmd = (SqlCommand)dh.GetDbCommand((SqlConnection)conn);
            return cmd;
        }

        public DbCommand GetDbCommand(DbConnection conn, string cmdtext)
        {
             SqlCommand cmd=(SqlCommand)this.GetDbCommand(conn);
             cmd.CommandText = cmdtext;
             return cmd;
        }

        public DbCommand GetDbCommand(DbConnection conn, string cmdtext, EMParameterList cmdparamList)
        {
            SqlCommand cmd = (SqlCommand)this.GetDbCommand(conn);
            cmd.CommandText = cmdtext;
            SetCommandparam(cmdparamList, cmd);
            return cmd;
        }

        /// <summary>
        /// 创建一个DataAdapter
        /// </summary>
        /// <returns>已创建的DataAdapter</returns>
        public DbDataAdapter GetDBDataAdapter()
        {
            SqlDataAdapter DA;
            EMDataAccessHelper dh = new EMDataAccessHelper();
            dh.DALConnectionString = this.strConnectionString;
            dh.DALConnClassName = "SqlClient.SqlConnection";

            // The adapter has no SelectCommand yet; the fill methods assign one.
            DA = (SqlDataAdapter)dh.GetDbDataAdapter();

            return DA;
        }

        /// <summary>
        /// 创建一个CommandBuilder
        /// </summary>
        /// <returns>已创建的CommandBuilder</returns>
        public DbCommandBuilder GetDBCommandBuilder(DbDataAdapter DA)
        {
            // The builder derives insert, update and delete commands from the adapter's
            // SelectCommand, and the adapter must be a SqlDataAdapter or the cast throws.
            SqlCommandBuilder cb = new SqlCommandBuilder((SqlDataAdapter)DA);
            return cb;
        }

        private static void EMOpenConnection(DbConnection DbConn)
        {
            // Skips Open when the connection is already open, because Open on an open connection
            // throws InvalidOperationException.
            if (DbConn.State != System.Data.ConnectionState.Open)
                DbConn.Open();
        }

        public DbDataReader GetDBDataReader(CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            SqlCommand cmd = (SqlCommand)this.GetDbCommand( this.GetDbConn (),cmdtext);
            cmd.Parameters.Clear();
            SetCommandparam(cmdparamList, cmd);
            cmd.CommandType = cmdtype;

            // The connection is not closed here because the returned reader still needs it; it
            // stays open until the reader or the connection is closed.
            EMOpenConnection(cmd.Connection);

            SqlDataReader dBDataReader = cmd.ExecuteReader();
            return dBDataReader;
        }


        /// <summary>
        /// 执行SP或SQL语句
        /// </summary>
        /// <param name="cmdtext">SP或SQL语句</param>
        /// <param name="cmdparamList">SP或SQL语句的参数集合</param>
        /// <returns>受影响的记录数</returns>
        public int ExecuteNonQuery(System.Data.CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            // Example: CommandType.Text, "UPDATE T SET A=@a" and a list holding @a = 1 open the
            // shared connection, add @a, run the statement, close the connection and return the
            // rows affected. Statements other than insert, update or delete return -1.
            SqlCommand cmd = (SqlCommand)this.GetDbCommand(this.GetDbConn(), cmdtext);
            EMOpenConnection(cmd.Connection);
            SetCommandparam(cmdparamList, cmd);
            
            cmd.CommandType = cmdtype;
            int count = cmd.ExecuteNonQuery();
            cmd.Connection.Close();
            return count;
        }

        /// <summary>
        /// 执行SP或SQL语句
        /// </summary>
        /// <param name="cmdtext">SP或SQL语句</param>
        /// <param name="cmdparamList">SP或SQL语句的参数集合</param>
        /// <returns>结果集第一行第一列的值</returns>
        public Object ExecuteScalar(System.Data.CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            SqlCommand cmd = (SqlCommand)this.GetDbCommand(this.GetDbConn(), cmdtext);
            EMOpenConnection(cmd.Connection);
            SetCommandparam(cmdparamList, cmd);

            cmd.CommandType = cmdtype;
            // Returns the first column of the first row, or null when the result set is empty.
            Object returnvalue = cmd.ExecuteScalar();
            cmd.Connection.Close();
            return returnvalue;
        }
        
        private static void SetCommandparam(EMParameterList cmdparamList, SqlCommand tempcmd)
        {
            // Clearing first means a reused command carries only this call's parameters; a null
            // list leaves it with none.
            tempcmd.Parameters.Clear();

            if (cmdparamList != null)
                for (int i = 0; i < cmdparamList.Count; i++)
                {
                    SqlParameter parameter1 = new SqlParameter();
                    parameter1.ParameterName = cmdparamList[i].EMParamName;
                    parameter1.Value = cmdparamList[i].EMParamValue;
                    tempcmd.Parameters.Add(parameter1);
                }
        }
        
        public DataSet GetDBDataSet(string cmdtext, EMParameterList cmdparamList)
        {
            SqlCommand cmd = (SqlCommand)this.GetDbCommand(this.GetDbConn(), cmdtext);
            EMOpenConnection(cmd.Connection);

            SqlDataAdapter ada = (SqlDataAdapter)this.GetDBDataAdapter();
            SetCommandparam(cmdparamList, cmd);
            ada.SelectCommand = cmd;
           
            DataSet ds = new DataSet();
            // Fill leaves an already open connection open, so the explicit Close below is what
            // releases it.
            ada.Fill(ds);
            cmd.Connection.Close();
            return ds;
        }

        public DataSet GetDBDataSet(System.Data.CommandType cmdtype, string cmdtext, EMParameterList cmdparamList)
        {
            SqlCommand cmd = (SqlCommand)this.GetDbCommand(this.GetDbConn(), cmdtext);
            // Sets CommandType here, while the overload above keeps the default of Text.
            cmd.CommandType = cmdtype;

            EMOpenConnection(cmd.Connection);

            SqlDataAdapter ada = (SqlDataAdapter)this.GetDBDataAdapter();
            SetCommandparam(cmdparamList, cmd);
            ada.SelectCommand = cmd;

            DataSet ds = new DataSet();
            ada.Fill(ds);
            cmd.Connection.Close();
            return ds;
        }

        public DataSet GetDBDataSetWithSchema(string cmdtext, EMParameterList cmdparamList, SchemaType ASchemaType)
        {
            SqlCommand cmd = (SqlCommand)this.GetDbCommand(this.GetDbConn(), cmdtext);
            EMOpenConnection(cmd.Connection);
            SqlDataAdapter ada = (SqlDataAdapter)this.GetDBDataAdapter();
            SetCommandparam(cmdparamList, cmd);
            ada.SelectCommand = cmd;

            DataSet ds = new DataSet();
            // FillSchema first adds the table structure, such as columns and keys, according to
            // ASchemaType, and Fill then loads rows into those tables.
            ada.FillSchema(ds, ASchemaType);
            ada.Fill(ds);
            cmd.Connection.Close();
            return ds;
        }

        /// <summary>
        /// Not part of IEMDataAccess; it takes parameter names and values as two parallel lists.
        /// </summary>
        public DataSet GetDBDataSet(string cmdtext, System.Collections.IList cmdparamesNameList, System.Collections.IList cmdparameterValueList)
        {
            SqlCommand cmd = (SqlCommand)this.GetDbCommand(this.GetDbConn(), cmdtext);
            EMOpenConnection(cmd.Connection);

            SqlDataAdapter ada = (SqlDataAdapter)this.GetDBDataAdapter();
            cmd.Parameters.Clear();
            // The else belongs to the inner if. A null value list adds no parameters and still
            // runs, values without names return null, and lists of different counts run with no
            // parameters. Example: names {"@id"} with values {3} add @id = 3.
            if (cmdparameterValueList != null)
                if (cmdparamesNameList != null)
                {
                    if (cmdparameterValueList.Count == cmdparamesNameList.Count)
                    {
                        for (int i = 0; i < cmdparameterValueList.Count; i++)
                        {
                            SqlParameter parameter1 = new SqlParameter();
                            // Each name must be a string, or the cast throws InvalidCastException.
                            parameter1.ParameterName =(string) cmdparamesNameList[i];
                            parameter1.Value = cmdparameterValueList[i];
                            cmd.Parameters.Add(parameter1);
                        }
                    }
                }
                else
                    return null;
            ada.SelectCommand = cmd;

            DataSet ds = new DataSet();
            ada.Fill(ds);
            cmd.Connection.Close();
            return ds;
        }
        #endregion

    }
}
