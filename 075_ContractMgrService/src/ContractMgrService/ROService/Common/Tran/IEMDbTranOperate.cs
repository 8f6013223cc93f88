/*
 * Same members as IEMDSUpdateManager, plus a DbTransaction slot and plain select and data-operate
 * calls that run the held SQL.
 */
using System.Data;
using System.Data.Common;
using MinoLix.DataBaseClient;

namespace ContractMgrService.ROService.Common.Tran
{
    public interface IEMDbTranOperate
    {
        DbDataAdapter Adapter { get; set; }

        void AddCmdParamList(string paramName, object paramValue);

        /// <summary>
        /// paramValueList is a params array, so values can follow the names array inline, unlike
        /// the matching overload in IEMDSUpdateManager.
        /// </summary>
        void AddCmdParamList(string[] paramNameList, params object[] paramValueList);

        DbCommandBuilder CmdBuilder { get; set; }

        DbCommand Command { get; set; }

        DbConnection Conn { get; set; }

        CommandType CType { get; set; }

        IEMDataAccess DBA { get; set; }

        int ExcuteDataOperate();

        DataSet ExcuteSelect();

        DataSet ExcuteSelectForUpdate();

        EMParameterList ParamList { get; set; }

        string Sql { get; set; }

        DbTransaction Trans { get; set; }

        int UpdateDS(DataSet ds);
    }
}
