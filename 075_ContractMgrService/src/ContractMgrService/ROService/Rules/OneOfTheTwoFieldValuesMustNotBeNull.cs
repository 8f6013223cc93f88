/*
 * Rejects a record when both fields named by the rule's first two parameters are DBNull or empty
 * strings, and throws a localized error that names both fields.
 */
using ContractMgrService.Logic;

namespace ContractMgrService.ROService.Rules
{
    class OneOfTheTwoFieldValuesMustNotBeNull:BusinessRule
    {
        public override void Execute()
        {
            if (DataSetPrimitives.IsDBNullOrEmptyString(NewData[Parameters[0]]) &&
                DataSetPrimitives.IsDBNullOrEmptyString(NewData[Parameters[1]]))
                throw new EMBusinessRuleException(string.Format(GetLocalizedString(
                    SystemMessageString.RES_OneOfTheTwoFieldValuesMustNotBeNull), Parameters[0], Parameters[1]));
        }
    }
}
