/*
 * Wraps one database command with a lazily created data adapter and command builder, so a caller
 * can select rows into a DataSet, change them and write the changes back. The constructor obtains
 * the data-access object, the connection and the command. Sql and CType write straight through to
 * that command. The parameter list is copied onto the command by InitalParams only when the
 * adapter is created and on every select. The expected order is: set Sql and CType, add
 * parameters, call ExcuteSelectForUpdate, edit the DataSet, then call UpdateDS. Only the select
 * path creates the command builder for the adapter.
 */
namespace ContractMgrService.ROService.Common.Tran {
    using System.Data;
    using System.Data.SqlClient;
    using MinoLix.DataBaseClient;
    using System.Data.Common;
    
    
    public class EMDSUpdateManager : IEMDSUpdateManager {
        
        private MinoLix.DataBaseClient.IEMDataAccess _DBA;
        
        private System.Data.Common.DbConnection _Conn;
        
        private MinoLix.DataBaseClient.EMParameterList _ParamList;
        
        /// <summary>
        /// Null until Adapter is first read; InitAdapter fills it.
        /// </summary>
        private System.Data.Common.DbDataAdapter _Adapter;
        
        /// <summary>
        /// Null until CmdBuilder is first read; InitCmdBuilder fills it.
        /// </summary>
        private System.Data.Common.DbCommandBuilder _CmdBuilder;
        
        /// <summary>
        /// The one command that also becomes the adapter's SelectCommand. Because of this, later
        /// changes to Sql or CType still reach the adapter.
        /// </summary>
        private System.Data.Common.DbCommand _Command;
        
        private string _Sql;
        
        private System.Data.CommandType _CType;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EMDSUpdateManager() {
            // The connection is assigned to the command but not opened here. DbDataAdapter.Fill
            // and Update open a closed connection for the duration of the call and close it again.
            this.DBA = DataAccessCreator.Create();
            this.Conn = DBA.GetDbConn();
            this.Command = DBA.GetDbCommand();
            this.Command.Connection = this.Conn;
            this.ParamList = new MinoLix.DataBaseClient.EMParameterList();
        }
        
        public MinoLix.DataBaseClient.IEMDataAccess DBA {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _DBA;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _DBA = value;
            }
        }
        
        public System.Data.Common.DbConnection Conn {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _Conn;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _Conn = value;
            }
        }
        
        /// <summary>
        /// sql parameters
        /// </summary>
        public MinoLix.DataBaseClient.EMParameterList ParamList {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _ParamList;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _ParamList = value;
            }
        }
        
        public System.Data.Common.DbDataAdapter Adapter {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The first read builds the adapter through InitAdapter. Assigning an adapter
                // through the setter skips InitAdapter, so that adapter's SelectCommand is not
                // tied to Command.
                if ((_Adapter != null)) {
                    return _Adapter;
                }
                return this.InitAdapter();
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _Adapter = value;
            }
        }
        
        public System.Data.Common.DbCommandBuilder CmdBuilder {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if ((_CmdBuilder != null)) {
                    return _CmdBuilder;
                }
                // Creating the builder reads Adapter, so the first access here also creates the
                // adapter if it does not exist yet.
                return this.InitCmdBuilder();
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _CmdBuilder = value;
            }
        }
        
        public System.Data.Common.DbCommand Command {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _Command;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _Command = value;
            }
        }
        
        public string Sql {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _Sql;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _Sql = value;
                // Command must already exist, which the constructor ensures. The text also reaches
                // the adapter, because the adapter's SelectCommand is this same object.
                this.Command.CommandText = _Sql;
            }
        }
        
        public System.Data.CommandType CType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _CType;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _CType = value;
                this.Command.CommandType = _CType;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitalParams() {
            // Clearing first keeps repeated calls from duplicating parameters, since this runs
            // both from InitAdapter and from every select.
            this.Command.Parameters.Clear();
            foreach (EMParameter para in this.ParamList) {
                // Each entry becomes a SqlParameter with only its name and value set, so the
                // parameter type is inferred from the value.
                SqlParameter sqpara = new SqlParameter();
                sqpara.ParameterName = para.EMParamName;
                sqpara.Value = para.EMParamValue;
                this.Command.Parameters.Add(sqpara);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataSet ExcuteSelectForUpdate() {
            DataSet ds = new DataSet();
            // Parameters are copied before CmdBuilder is read. On the first call, reading
            // CmdBuilder creates the adapter, and InitAdapter copies the same list again with the
            // same result.
            this.InitalParams();
            // Reading CmdBuilder here is what creates the command builder for the adapter.
            CmdBuilder.DataAdapter.Fill(ds);
            return ds;
        }
        
        /// <summary>
        /// update DBrecord with dataset
        /// </summary>
        /// <param name="ds">updated dataset</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int UpdateDS(DataSet ds) {
            // Returns the number of rows written. With only a DataSet argument,
            // DbDataAdapter.Update works on the table named "Table", the name Fill gives the first
            // result set by default. If no select ran first, the adapter is created here without a
            // command builder.
            return this.Adapter.Update(ds);
        }
        
        /// <summary>
        /// accept and storage parameters 
        /// </summary>
        /// <param name="paramNameList">parameter name</param>
        /// <param name="paramValueList">parameter value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddCmdParamList(string[] paramNameList, object[] paramValueList) {
            // Replaces the list instead of appending to it. The loop runs over paramNameList, so a
            // shorter paramValueList throws IndexOutOfRangeException and extra values are ignored.
            // For example, names {"@id","@kind"} with values {7,"A"} give two entries. The values
            // reach the command only on the next select.
            this.ParamList.Clear();
            for (int i = 0; (i < paramNameList.Length); i = (i + 1)) {
                this.ParamList.Add(paramNameList[i], paramValueList[i]);
            }
        }
        
        /// <summary>
        /// accept and storage parameters 
        /// </summary>
        /// <param name="paramName">parameter name</param>
        /// <param name="paramValue">parameter value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddCmdParamList(string paramName, object paramValue) {
            // This overload also clears the list first, so it always leaves exactly one parameter;
            // two calls do not build up two.
            this.ParamList.Clear();
            this.ParamList.Add(paramName, paramValue);
        }
        
        /// <summary>
        /// create the command builder for the data adapter, so that update commands are generated automatically
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Data.Common.DbCommandBuilder InitCmdBuilder() {
            // Reading this.Adapter here creates the adapter first when it does not exist yet.
            this._CmdBuilder = this.DBA.GetDBCommandBuilder(this.Adapter);
            return this._CmdBuilder;
        }
        
        /// <summary>
        /// create the data adapter and initialize its select command
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Data.Common.DbDataAdapter InitAdapter() {
            //table mapping and column mapping are not realized, default mapping exsits
            
            //configure selectcommand
            this._Adapter = this.DBA.GetDBDataAdapter();
            this._Adapter.SelectCommand = this.Command;
            // Parameters are copied here, when the adapter is created, and again on every select.
            this.InitalParams();
            return this._Adapter;
        }
    }
}
