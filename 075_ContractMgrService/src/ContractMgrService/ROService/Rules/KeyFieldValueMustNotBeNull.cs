/*
 * Business rule that reads the field named by the first rule parameter from the new data and
 * throws a localized error naming that field when the value is DB null or an empty string.
 */
using ContractMgrService.Logic;
using System.Runtime.CompilerServices;

namespace ContractMgrService.ROService.Rules
{
    //关键字段不能为空
    class KeyFieldValueMustNotBeNull : BusinessRule
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Execute(){
            if (DataSetPrimitives.IsDBNullOrEmptyString(this.NewData[this.Parameters[0]]))
            {
                throw new EMBusinessRuleException(string.Format(GetLocalizedString(LocalizedStringID.Rule_KeyFieldValueMustNotBeNull), this.Parameters[0]));
            }
        }

    }
}
