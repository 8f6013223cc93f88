/*
 * Business action that, when the new row holds a value in a named column, runs an UPDATE setting a
 * flag column to '1' in another table on the row whose key equals that value, inside the caller's
 * connection and transaction.
 */
namespace ContractMgrService.ROService.Rules
{
    using ContractMgrService.Logic;

    /// <summary>
    /// 执行设置某一标志：实体动作
    /// </summary>
    ///
    /// <remarks>
    /// Parameters设置 第一个值被置位为1的元素
    ///
    /// </remarks>
    class PerformSetCertainFlag : BusinessAction
    {
        public override void Execute()
        {
            // Parameters must hold at least four entries in this order: source column, target
            // table, target key column, flag column.
            string columnName = Parameters[0];
            string tableName = Parameters[1];
            string pkName = Parameters[2];
            string flagColumnName = Parameters[3];

            object value1 = NewData[columnName];
            // 处于NULL、DBNull时不作检查
            if (DataSetPrimitives.IsDBNullOrEmptyString(value1))
            {
                return;
            }

            string cmdText;

            cmdText = "update " + tableName + " set " + flagColumnName + "='1' where " + pkName + "=@p1";
            DataSetPrimitives.ExecuteNonQuery(System.Data.CommandType.Text, cmdText,
                new string[] { "@p1" }, new object[] { value1 }, TransactedConnection, Transaction);
        }
    }
}
