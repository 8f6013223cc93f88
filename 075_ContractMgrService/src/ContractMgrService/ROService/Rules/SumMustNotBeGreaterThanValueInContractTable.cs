/*
 * When the flag read from SysEMGlobalConfig is true, this rejects a row whose value in the column
 * named by the first parameter exceeds the amount stored in 合同表 for the row's 合同编号.
 */
using System;
using System.Linq;
using RemObjects.SDK;
using ContractMgrService.Logic;
using System.Data;

namespace ContractMgrService.ROService.Rules
{
    /// <summary>
    /// 子条目之和不能大于主表中的指定条目.
    /// </summary>
    class SumMustNotBeGreaterThanValueInContractTable : BusinessRule
    {
        public override void Execute()
        {
            if (DataSetPrimitives.ExecuteScalar(CommandType.Text, "select 系统强制约束 from SysEMGlobalConfig").Equals(true))
            {
                // Single quotes are doubled so the contract number stays inside the SQL string
                // literal.
                decimal totalAmount = (decimal)DataSetPrimitives.ExecuteScalar(CommandType.Text, "select 合同金额 from 合同表 where 合同编号='" + Convert.ToString(NewData["合同编号"]).Replace("'", "''") + "'");
                if (!Convert.IsDBNull(NewData[this.Parameters[0]]) && totalAmount < (decimal)NewData[this.Parameters[0]])
                    throw new EMBusinessRuleException(string.Format(this.GetLocalizedString("超过拨款上限 {0}"), this.Parameters[0]));
            }
        }
    }
}
