/*
 * Rejects a row whose parent chain leads back to the row itself. The whole table is loaded once,
 * and the walk follows pidColumn values from row to row, throwing if any of them equals this row's
 * own refColumn value.
 */
using System;
using System.Linq;
using RemObjects.SDK;
using System.Data;
using ContractMgrService.Logic;

namespace ContractMgrService.ROService.Rules
{
    class EntityMustNotReferItself : BusinessRule
    {
        public override void Execute()
        {
            string tableName = this.Parameters[0];
            string refColumn = this.Parameters[1];
            string pidColumn = this.Parameters[2];
            // A row with no key of its own cannot sit in any chain, so nothing is checked.
            if (DataSetPrimitives.IsDBNullOrEmptyString(NewData[refColumn]))
                return;
            object parentID = this.NewData[pidColumn];

            DataSet ds = DataSetPrimitives.SelectDataSet(tableName, "select * from " + tableName);

            while (!DataSetPrimitives.IsDBNullOrEmptyString(parentID))
            {
                if (parentID.Equals("-1"))
                    return;

                if (NewData[refColumn].Equals(parentID))
                    throw new EMBusinessRuleException(string.Format(this.GetLocalizedString("不能选择父记录 {0} 为 {1} 的记录"), "(" + NewData[refColumn] + ")", "(" + NewData[pidColumn] + ")"));

                DataRow row = DataSetPrimitives.FindRow(ds, refColumn, parentID);

                // A parent key with no matching row ends the walk without error.
                if (row == null)
                    return;
                parentID = row[pidColumn];
            }
        }
    }
}
