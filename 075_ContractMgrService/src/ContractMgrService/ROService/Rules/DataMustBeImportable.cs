/*
 * Server-side rule that decides whether a record may be saved: it acts only on the function whose
 * GNID equals Parameters[1], rejects records whose flag column Parameters[0] is true, and
 * otherwise requires either 审核标志 set or an approved workflow instance.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ContractMgrService.Logic;
using ContractMgrService;

namespace ContractMgrService.ROService.Rules
{
    internal class DataMustBeImportable : BusinessRule
    {
        public override void Execute()
        {
            // int.Parse throws if Parameters[1] is not an integer; records of every other function
            // pass without checks.
            if (OldData.MainTableGNID != int.Parse(Parameters[1])){
                return;
            }
            // Equals(true) matches only a boxed bool true, so DBNull or false falls through.
            if (NewData[Parameters[0]].Equals(true))
            {
                throw new EMBusinessRuleException(GetLocalizedString(1095));
            }
            if (NewData["审核标志"].Equals(true))
            {
                return;
            }
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("最终结论", "流程实例表", "来源编号=@p1 and 功能编号=@p2");

            // With no matching instance row the result is null, which leads to the 1096 rejection
            // below.
            object result = DataSetPrimitives.ExecuteScalar(System.Data.CommandType.Text, sql, new string[] { "@p1", "@p2" }, new object[] { NewData[NewData.MainTableSysModuleList.KeyFieldName], this.NewData.MainTableGNID });
            if (result != null && result.ToString() == "同意")
            {
                return;
            }
            throw new EMBusinessRuleException(GetLocalizedString(1096));
        }
    }
}
