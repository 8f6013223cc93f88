/*
 * Builds ADO.NET provider objects from class names through reflection, so a caller picks a
 * provider with a short name such as "SqlClient.SqlConnection". Setting DALConnClassName also
 * chooses the matching command, parameter and data-adapter class names, and the later factory
 * calls read those fields. It must therefore be set before GetDbCommand or GetDbDataAdapter, and
 * together with DALConnectionString before GetConn. Each public method asks a private
 * Create...Instance method to prefix "System.Data.", resolve the type in the System.Data assembly
 * and instantiate it. It then attaches the connection, text, parameters or select command to the
 * result. The helper keeps none of the objects it creates.
 */
using System;
using System.Data.Common;

namespace MinoLix.DataBaseClient
{
    /// <summary>
    /// Holds only provider class names and a connection string, so one instance serves one
    /// provider; EMSQLDataAccess builds a fresh one for each call.
    /// </summary>
    class EMDataAccessHelper
    {
        //数据访问帮助类的私有字段
        private string strConnectionString;   //Connection的连讧句
        private string strConnectionClassName;   //Connection的类?
        private string strCommandClassName;    //Command的类?
        private string strParameterClassName;   //Parameter的类
        private string strDataAdapterClassName;  //Adapter的类

        #region 数据访问帮助类的公共属性

        /// <summary>
        /// 数据库的连讧字
        /// </summary>
        public string DALConnectionString
        {
            set { strConnectionString = value; }
            get { return strConnectionString; }
        }

        /// <summary>
        /// 数据库的Connection类?
        /// </summary>
        public string DALConnClassName
        {
            set
            {
                // Only the SqlClient and OleDb connection names set the other three class names.
                // Any other value is still stored as the connection class, but the command,
                // parameter and adapter names stay as they were, which is null on a fresh
                // instance.
                switch (value)
                {
                    case "SqlClient.SqlConnection":                    
                        strCommandClassName = "SqlClient.SqlCommand";
                        strParameterClassName = "SqlClient.SqlParameter";
                        strDataAdapterClassName = "SqlClient.SqlDataAdapter";
                        break;
                    case "OleDb.OleDbConnection":
                        strCommandClassName = "OleDb.OleDbCommand";
                        strParameterClassName = "OleDb.OleDbParameter";
                        strDataAdapterClassName = "OleDb.OleDbDataAdapter";
                        break;
                    default:
                        break;
                }
                strConnectionClassName = value;
            }
            get { return strConnectionClassName; }
        }
        #endregion 

        /// <summary>
        /// 创建一个Conn
        /// </summary>
        /// <returns>已创建的Conn</returns>
        public DbConnection GetConn()
        {
            // Needs DALConnClassName and DALConnectionString set first; the connection is returned
            // unopened.
            DbConnection conn = CreateDbConnInstance(DALConnClassName);
            conn.ConnectionString = this.DALConnectionString;
            return conn;
        }

        /// <summary>
        /// 创建一个Command
        /// </summary>
        /// <param name="Conn">数据库链接</param>
        /// <param name="commandString">执行的命令字符?/param>
        /// <param name="cmdParameters">命令字符串中用到的参数数组? </param>
        /// <returns>已创建的Command</returns>
        public DbCommand GetDbCommand(DbConnection conn, string commandString, string[] cmdParametersName, object[] cmdParameters)
        {
            DbCommand cmd = CreateDbCommandInstance(strCommandClassName);
            cmd.Connection = conn;
            cmd.CommandText = commandString;
            // The loop runs over the values array, so cmdParametersName must hold at least as many
            // entries or indexing throws IndexOutOfRangeException; extra names are ignored.
            // Example: names {"@id","@name"} with values {5,"x"} add two parameters, @id = 5 and
            // @name = "x".
            for (int i = 0; i < cmdParameters.Length; i++)
            {
                DbParameter pa = CreateDbParameterInstance(strParameterClassName);
                pa.ParameterName = cmdParametersName[i];
                pa.Value = cmdParameters[i];
                cmd.Parameters.Add(pa);
            }
            return cmd;
        }

        /// <summary>
        /// Works like the array overload, but each EMParameter carries its own name and value, so
        /// the counts always match; an empty list gives a command with no parameters.
        /// </summary>
        public DbCommand GetDbCommand(DbConnection conn, string commandString, EMParameterList cmdParametersList)
        {
            DbCommand cmd = CreateDbCommandInstance(strCommandClassName);
            cmd.Connection = conn;
            cmd.CommandText = commandString;
            for (int i = 0; i < cmdParametersList.Count; i++)
            {
                EMParameter emParameter = cmdParametersList[i];
                DbParameter pa = CreateDbParameterInstance(strParameterClassName);
                pa.ParameterName = emParameter.EMParamName;
                pa.Value = emParameter.EMParamValue;
                cmd.Parameters.Add(pa);
            }
            return cmd;
        }

        /// <summary>
        /// 创建一个Command
        /// </summary>
        /// <param name="Conn">数据库链接</param>
        /// <param name="commandString">执行的命令字符?/param>
        /// <returns>已创建的Command</returns>
        public DbCommand GetDbCommand(DbConnection conn, string commandString)
        {
            DbCommand cmd = CreateDbCommandInstance(strCommandClassName);
            cmd.Connection = conn;
            cmd.CommandText = commandString;
            return cmd;
        }

        /// <summary>
        /// 创建一个Command
        /// </summary>
        /// <param name="Conn">数据库链接</param>
        /// <returns>已创建的Command</returns>
        public DbCommand GetDbCommand(DbConnection conn)
        {
            // Leaves CommandText unset for the caller to fill before executing.
            DbCommand cmd = CreateDbCommandInstance(strCommandClassName);
            cmd.Connection = conn;            
            return cmd;
        }

        /// <summary>
        /// 创建一个DataAdapter
        /// </summary>
        /// <param name="cmd">执行的命令</param>
        /// <returns>已创建的DataAdapter</returns>
        public DbDataAdapter GetDbDataAdapter(DbCommand cmd)
        {
            // The command becomes SelectCommand, so Fill runs it; the insert, update and delete
            // commands stay unset.
            DbDataAdapter DA = CreateDbDataAdapterInstance(strDataAdapterClassName);
            DA.SelectCommand = cmd;
            return DA;
        }

        /// <summary>
        /// 创建一个DataAdapter
        /// </summary>
        /// <returns>已创建的一个空DataAdapter</returns>
        public DbDataAdapter GetDbDataAdapter()
        {
            // Returns an adapter with no SelectCommand, which the caller assigns before Fill.
            DbDataAdapter DbDAdapter = CreateDbDataAdapterInstance(strDataAdapterClassName);
            return DbDAdapter;
        }

        #region 创建链接的函数

        private DbDataAdapter CreateDbDataAdapterInstance(string DataAdapterClass)
        {
            // Example: "SqlClient.SqlDataAdapter" becomes "System.Data.SqlClient.SqlDataAdapter",
            // and the fixed suffix names the System.Data assembly so Type.GetType looks outside
            // the calling assembly.
            string strFullClassname = "System.Data." + DataAdapterClass;
            Type classType = System.Type.GetType(strFullClassname+",System.Data,version=2.0.0.1,Culture=neutral,PublickeyToken=b77a5c561934e089");
            // If the name resolves to no type, Activator.CreateInstance throws; a resolved type
            // that is not a DbDataAdapter makes the cast throw InvalidCastException.
            object objDbDataAdapterClass = Activator.CreateInstance(classType);
            return (DbDataAdapter)objDbDataAdapterClass;
        }

        /// <summary>
        /// Resolves the parameter class the same way; it is called once for each parameter added to
        /// a command.
        /// </summary>
        private DbParameter CreateDbParameterInstance(string ParameterClass)
        {
            string strFullClassname = "System.Data." + ParameterClass;
            Type classType = System.Type.GetType(strFullClassname + ",System.Data,version=2.0.0.1,Culture=neutral,PublickeyToken=b77a5c561934e089");
            object objDbParameterClass = Activator.CreateInstance(classType);
            return (DbParameter)objDbParameterClass;
        }

        /// <summary>
        /// Resolves and instantiates the command class the same way, using the name derived from
        /// DALConnClassName.
        /// </summary>
        private DbCommand CreateDbCommandInstance(string commandClass)
        {
            string strFullClassname = "System.Data." + commandClass;
            Type classType = System.Type.GetType(strFullClassname + ",System.Data,version=2.0.0.1,Culture=neutral,PublickeyToken=b77a5c561934e089");
            object objDbCommandClass = Activator.CreateInstance(classType);
            return (DbCommand)objDbCommandClass;
        }

        /// <summary>
        /// Resolves the connection class straight from the name given to DALConnClassName.
        /// </summary>
        private DbConnection CreateDbConnInstance(string connname)
        {
            string strFullClassname = "System.Data." + connname;
            Type classType = System.Type.GetType(strFullClassname + ",System.Data,version=2.0.0.1,Culture=neutral,PublickeyToken=b77a5c561934e089");
            object objDbConnClass = Activator.CreateInstance(classType);
            return (DbConnection)objDbConnClass;
        }


        /// <summary>
        /// Resolves the same way but returns the Type without instantiating it, so an unresolved
        /// name gives null instead of an exception.
        /// </summary>
        private Type CreateClassTypeInstance(string connname)
        {
            string strFullClassname = "System.Data." + connname;
            Type classType = System.Type.GetType(strFullClassname + ",System.Data,version=2.0.0.1,Culture=neutral,PublickeyToken=b77a5c561934e089");
            return classType;
        }
        #endregion
    }
}
