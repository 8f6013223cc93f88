/*
 * Blocks saving a contract that is already finished, but only while the global system-constraint
 * setting is on. It reads the contract number from the first row of the incoming main data and
 * loads that contract's stored row. It then throws the localized business-rule error 1061 when the
 * completion or termination flag on that row is true.
 */
using System;
 using System.Data;
using System.Diagnostics.CodeAnalysis;
using ContractMgrService.Logic;

namespace ContractMgrService.ROService.Rules
{
    /// <summary>
    /// 当完成标志为false时，进行保存操作
    /// </summary>
    internal class CompletionFlagMustNotBeTrue : BusinessRule
    {
        /// <summary>
        /// 业务规则执行体
        /// </summary>
        public override void Execute()
        {
            // Equals(true) means a false, null or DBNull setting skips the whole check.
            if ((DataSetPrimitives.ExecuteScalar(CommandType.Text,"select 系统强制约束 from SysEMGlobalConfig")).Equals(true))
            {
                string strConNo = (string)NewData.MainDataSet.Tables[0].Rows[0]["合同编号"];
                DataRow dr = DataSetPrimitives.SelectDataSet("合同表", "合同编号",strConNo).Tables[0].Rows[0];
                //字段“完成标志”进行检查
                if (dr["完成标志"].Equals(true) || dr["终结标志"].Equals(true))
                {
                    throw new EMBusinessRuleException(GetLocalizedString(1061));
                }
            }
        }
    }
}
