/*
 * For each of four key fields present in the main dataset, calls its stored procedure with the
 * field's value. A field is skipped when EMNoAssociateConfig has a row for the current function ID
 * and that field name. Both the lookup and the call run on the action's TransactedConnection and
 * Transaction.
 */
using System;
using System.Linq;
using ContractMgrService.Logic;


namespace ContractMgrService.ROService.Rules
{
    class PerformExtensionInfoStoredProcedure : BusinessAction
    {


        public override void Execute()
        {
            // The four calls run in this fixed order, and each is skipped on its own when its
            // column is missing.
            ExecuteStoredProcedure("合同编号", "EMSetContractExtendInfo", "@ContractID");
            ExecuteStoredProcedure("项目编号", "EMSetProjectExtendInfo", "@ProjectID");
            ExecuteStoredProcedure("客户编号", "EMSetCustomerExtendInfo", "@CustomID");
            ExecuteStoredProcedure("供应商编号", "EMSetSupplierExtendInfo", "@SupplyID");
            
            
        }

        private void ExecuteStoredProcedure(string fieldName,string storedProcedureName,string parameterName)
        {
            if (NewData.MainDataSet.Tables[0].Columns.Contains(fieldName))
            {
                // A count of zero means no opt-out row exists for this function and field, so the
                // procedure runs; any matching row skips it.
                if (DataSetPrimitives.ExecuteScalar(System.Data.CommandType.Text,
                    "select count(*) from EMNoAssociateConfig where GNID='" + NewData.MainTableSysModuleList.FunctionID + "' and AssociateFieldName='" + fieldName + "'",
                       TransactedConnection, Transaction).Equals(0))
                {
                    // Runs inside Transaction, so the procedure's changes commit or roll back
                    // together with the rest of that transaction.
                    DataSetPrimitives.ExecuteNonQuery(System.Data.CommandType.StoredProcedure,
                        storedProcedureName, new string[] { parameterName }, new object[] { NewData[fieldName] }, TransactedConnection, Transaction);
                }
            }

        }
    }
}
