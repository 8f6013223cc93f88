/*
 * Business rule that recomputes the received and unreceived statistics of the affected contract or
 * contracts. It calls a stored procedure inside the same transaction as the triggering append,
 * edit or delete, so the statistics commit or roll back with that change.
 */
using System.Data;
using System.Data.SqlClient;
using Mirono.DEO;
using MinoLix.Common;
using MinoLix.EMData;
using MinoLix.Util.Str;

using ContractMgrService.Logic;

namespace ContractMgrService.ROService.Rules
{
    internal class PerformExecuteEMSpecifyContractReceivedAndUnreceivedStatistic : BusinessAction
    {
        public override void Execute()
        {                       
            if (Location == OperationLocation.Append)
            {
                ExecuteSP(NewData["合同编号"]);
            }
            else if (Location == OperationLocation.Edit)
            {
                // An edit recomputes both the old and the new contract, so a record moved between
                // contracts updates both totals; when the number is unchanged, the procedure
                // simply runs twice for the same contract.
                ExecuteSP(OldData["合同编号"]);
                ExecuteSP(NewData["合同编号"]);
            }
            else if (Location == OperationLocation.Delete)
            {
                ExecuteSP(OldData["合同编号"]);
            }
        }

        private void ExecuteSP(object contractID)
        {
            //如果合同编号为空，则不处理
            if (contractID is string && !string.IsNullOrEmpty((string)contractID))
            {
                // Runs on TransactedConnection inside Transaction, binding the contract number to
                // the single parameter @合同编号.
                DataSetPrimitives.ExecuteNonQuery(CommandType.StoredProcedure,
                    "EMSpecifyContractReceivedAndUnreceivedStatistic",
                    new string[] { "@合同编号" },
                    new object[] { contractID },
                    TransactedConnection,
                    Transaction);
            }
        }
    }
}
