/*
 * A business rule that stops a formal contract from being generated when its contract draft
 * already has the conversion flag set. It does this by throwing EMBusinessRuleException.
 */
namespace ContractMgrService.ROService.Logic.Operations.Rules
{
    using ContractMgrService.Logic;
    using ContractMgrService.ROService;
    using ContractMgrService.ROService.Rules;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    
    internal class DataCheckedZhuanZhengFlag : BusinessRule
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Execute()
        {
            // Reads only the first row of the first table of the new data. A DBNull draft number
            // becomes empty, which skips the check.
            string htcaNo = ((NewData.MainDataSet.Tables[0].Rows[0]["合同草案编号"] == DBNull.Value) ? "" : ((string) NewData.MainDataSet.Tables[0].Rows[0]["合同草案编号"]));
            if (!string.IsNullOrEmpty(htcaNo))
            {
                DataSet dsHtca = DataSetPrimitives.SelectDataSet("合同草案表", "合同草案编号", htcaNo);
                DataRow rowHtca = dsHtca.Tables[0].Rows[0];
                // Equals(true) is false for DBNull or a non-bool value, so only a stored true
                // raises the exception.
                if (rowHtca["转正标志"].Equals(true))
                {
                    throw new EMBusinessRuleException("当前合同草案已经转正，不能再次生成正式合同！");
                }
            }
        }
    }
}
