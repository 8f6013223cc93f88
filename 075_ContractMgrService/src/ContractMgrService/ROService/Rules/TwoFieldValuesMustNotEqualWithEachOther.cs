/*
 * Business rule that rejects a record when two flag fields are both true or both false. It passes
 * when exactly one is true or when either value is not a boolean.
 */
namespace ContractMgrService.ROService.Rules
{
    using System;
    using MinoLix.DataBaseClient;

    /// <summary>
    /// 验证都字段不能同时相等，否则抛异常。
    /// </summary>
    internal class TwoFieldValuesMustNotEqualWithEachOther : BusinessRule
    {
        public override void Execute()
        {
            // Parameters holds the two field names to compare, taken from the rule's
            // configuration.
            object firstFieldValue = NewData[Parameters[0]];
            object secondFieldValue = NewData[Parameters[1]];
            // Both true raises message 1418. Both false raises message 1419.
            if (firstFieldValue.Equals(true) && secondFieldValue.Equals(true))
            {
                throw new EMBusinessRuleException(this.GetLocalizedString(1418));
            }

            if (firstFieldValue.Equals(false) && secondFieldValue.Equals(false))
            {
                throw new EMBusinessRuleException(this.GetLocalizedString(1419));
            }
        }
    }
}
