/*
 * Contract for an object holding ADO.NET pieces (connection, command, adapter, command builder)
 * with SQL text, command type, parameters and a data-access object; it selects a DataSet for
 * update, and UpdateDS takes a DataSet and returns an int.
 */
using MinoLix.DataBaseClient;
using System.Data.Common;
using System.Data;

namespace ContractMgrService.ROService.Common.Tran
{
    public interface IEMDSUpdateManager
    {
        DbDataAdapter Adapter { get; set; }

        void AddCmdParamList(string paramName, object paramValue);

        void AddCmdParamList(string[] paramNameList, object[] paramValueList);

        DbCommandBuilder CmdBuilder { get; set; }

        DbCommand Command { get; set; }

        DbConnection Conn { get; set; }

        CommandType CType { get; set; }

        IEMDataAccess DBA { get; set; }

        DataSet ExcuteSelectForUpdate();

        EMParameterList ParamList { get; set; }

        string Sql { get; set; }

        int UpdateDS(DataSet ds);
    }
}
