/*
 * Wraps one database transaction. The constructor gets an access object, opens a transactional
 * connection, begins a transaction and binds a single command to both. Callers then set Sql, CType
 * and parameters and run ExcuteDataOperate, or ExcuteSelectForUpdate followed by UpdateDS. The
 * last two lazily build an adapter and a command builder on that same command. Before each
 * execution on the command, the parameters are copied from ParamList into it.
 */
using System;
using System.Data.Common;
using System.Data;
using MinoLix.DataBaseClient;

namespace ContractMgrService.ROService.Common.Tran
{
    public class EMDbTranOperate:IEMDbTranOperate
    {
        private IEMDataAccess _DBA;

        public IEMDataAccess DBA
        {
            get { return _DBA; }
            set { _DBA = value; }
        }
        private DbTransaction _Trans;

        public DbTransaction Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        private DbConnection _Conn;

        public DbConnection Conn
        {
            get { return _Conn; }
            set { _Conn = value; }
        }
        private EMParameterList _ParamList;

        public EMParameterList ParamList
        {
            get { return _ParamList; }
            set { _ParamList = value; }
        }
        private DbDataAdapter _Adapter;

        public DbDataAdapter Adapter
        {
            get {
                if (_Adapter != null)
                {
                    return _Adapter;
                }
                else
                {
                    return InitAdapter();
                }
            }
            set { _Adapter = value; }
        }
        private DbCommandBuilder _CmdBuilder;

        public DbCommandBuilder CmdBuilder
        {
            get {
                if (_CmdBuilder != null)
                {
                    return _CmdBuilder;
                }
                else
                {
                    return InitCmdBuilder();
                }
            }
            set { _CmdBuilder = value; }
        }
        private DbCommand _Command;

        public DbCommand Command
        {
            get { return _Command; }
            set { _Command = value; }
        }
        private String _Sql;

        public String Sql
        {
            get { return _Sql; }
            // Setting Sql writes it straight into Command.CommandText, so Command must be non-null
            // at that moment.
            set { _Sql = value; Command.CommandText = _Sql; }
        }
        private CommandType _CType = CommandType.Text;

        public CommandType CType
        {
            get { return _CType; }
            // Like Sql, this pushes the value into Command at once.
            set { _CType = value; Command.CommandType = _CType; }
        }
        

        public EMDbTranOperate()
        {
            DBA = DataAccessCreator.Create();
            // DBA must be assigned first, because BeginTranc takes both the connection and the
            // command from it.
            BeginTranc();
            ParamList = new EMParameterList();
        }
        private void BeginTranc()
        {
            Conn = DBA.GetTransDbConn();
            Conn.Open();
            Trans = Conn.BeginTransaction();
            Command = DBA.GetDbCommand();
            // Binding the command to this connection and transaction makes every execution through
            // Command run inside the one open transaction.
            Command.Connection = Conn;
            Command.Transaction = Trans;
        }
        public int ExcuteDataOperate()
        {
            // Parameters are rebuilt from ParamList just before the statement runs, so the latest
            // AddCmdParamList call decides the values.
            AddParameter();
            return Command.ExecuteNonQuery();
        }
        public System.Data.DataSet ExcuteSelect()
        {
            // The query goes through DBA with Sql and ParamList, not through Command, Conn or
            // Trans.
            return DBA.GetDBDataSet(Sql, ParamList);
        }
        public System.Data.DataSet ExcuteSelectForUpdate()
        {
            DataSet ds = new DataSet();
            AddParameter();
            // Reading CmdBuilder creates it from Adapter. Adapter in turn is created with
            // SelectCommand set to Command. Fill then runs that transactional select.
            this.CmdBuilder.DataAdapter.Fill(ds);
            return ds;
        }
        public int UpdateDS(System.Data.DataSet ds)
        {
            return this.Adapter.Update(ds);
        }
        public void AddCmdParamList(string[]  paramNameList, object[] paramValueList)
        {
            // Clearing first makes each call replace the parameter set. Names and values pair by
            // index, so a shorter value array throws IndexOutOfRangeException, and extra values
            // are ignored.
            ParamList.Clear();
            for (int i = 0; i < paramNameList.Length; i++)
            {
                ParamList.Add(paramNameList[i], paramValueList[i]);
            }
        }
        public void AddCmdParamList(string paramName, object paramValue)
        {
            ParamList.Clear();
            ParamList.Add(paramName, paramValue);
        }
        private DbCommandBuilder InitCmdBuilder()
        {
            // Passing the Adapter property may create the adapter here as a side effect.
            this._CmdBuilder = DBA.GetDBCommandBuilder(Adapter);
            return _CmdBuilder;
        }
        private DbDataAdapter InitAdapter()
        {
            this._Adapter = DBA.GetDBDataAdapter();
            // The adapter reuses the transactional command as its select command.
            this._Adapter.SelectCommand = Command;
            AddParameter();
            return _Adapter;
        }
        private void AddParameter()
        {
            Command.Parameters.Clear();
            foreach (EMParameter EMPParam in ParamList)
            {
                // A SqlParameter is created whatever command type DBA returns.
                DbParameter param = new System.Data.SqlClient.SqlParameter();
                param.ParameterName = EMPParam.EMParamName;
                param.Value = EMPParam.EMParamValue;
                Command.Parameters.Add(param);
            }
        }
    }
}
