/*
 * A business action that reads three parameters: a table name, a field of the new data that holds
 * an old value, and a field name that holds the replacement. In every row of that table where the
 * replacement field equals the old value, it writes the new value. It then saves the table inside
 * the action's transaction.
 */
namespace ContractMgrService.ROService.Rules
{
    using ContractMgrService.Logic;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    
    internal class PerformSkipRemovedEntity : BusinessAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Execute()
        {
            string tableName = this.Parameters[0];
            string oldValueFieldName = this.Parameters[1];
            string newValueFildName = this.Parameters[2];
            // Nothing is read or written when the old value is DBNull or an empty string.
            if (!DataSetPrimitives.IsDBNullOrEmptyString(this.NewData[oldValueFieldName]))
            {
                // Loads the whole table, so the table named in Parameters[0] must have the column
                // named in Parameters[2].
                DataSet dataSet = DataSetPrimitives.SelectDataSet(tableName, "select * from " + tableName);
                for (int i = 0; i <= (dataSet.Tables[0].Rows.Count - 1); i++)
                {
                    // The column from Parameters[2] is matched against the old value, not the
                    // column from Parameters[1]. Example: old value 5 and new value 9 turn every 5
                    // in that column into 9.
                    if (dataSet.Tables[0].Rows[i][newValueFildName].Equals(this.NewData[oldValueFieldName]))
                    {
                        dataSet.Tables[0].Rows[i][newValueFildName] = this.NewData[newValueFildName];
                    }
                }
                // Uses the action's open connection and transaction, so the update commits or
                // rolls back with the rest of that transaction.
                DataSetPrimitives.UpdateDataSetToDB(dataSet, this.TransactedConnection, this.Transaction);
            }
        }
    }
}
