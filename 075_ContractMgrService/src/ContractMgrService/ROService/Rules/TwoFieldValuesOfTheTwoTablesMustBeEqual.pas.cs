  /*
   * Business rule that compares one field of the current record with the same field of a row
   * looked up from another table, and throws when the two differ.
   */
  namespace ContractMgrService.ROService.Rules
  {
    using System;
    using System.Data;
    using MinoLix.DataBaseClient;

    /// <summary>
    /// 两个数据表的两个字段值相等
    /// </summary>
    internal class TwoFieldValuesOfTheTwoTablesMustBeEqual : BusinessRule
    {
        public override void Execute()
        {
            // Parameters[1], Parameters[2] and the current record's value in column Parameters[3]
            // are handed to SelectDataSet for the lookup.
            DataSet ds = ContractMgrService.Logic.DataSetPrimitives.SelectDataSet(Parameters[1], Parameters[2], NewData.MainDataSet.Tables[0].Rows[0][Parameters[3]]);

            // No matching row counts as passing the rule.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }

            // object.Equals on boxed values is type-sensitive, so an Int32 5 and an Int64 5 count
            // as different; only the first returned row is checked.
            if (!ds.Tables[0].Rows[0][Parameters[0]].Equals(NewData.MainDataSet.Tables[0].Rows[0][Parameters[0]]))
            { 
                // {0}相等制约，表 {1} 的字段 {0} 与 当前记录的 {0} 不符
                throw new EMBusinessRuleException(String.Format(GetLocalizedString((short)Constants.MESSAGE_LOG_ID.相等制主表字段一致主表字段一致制约), Parameters[0], Parameters[1], Parameters[2]));
            }
        }
    }  
  }
