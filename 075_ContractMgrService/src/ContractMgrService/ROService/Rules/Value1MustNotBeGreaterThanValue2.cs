/*
 * Business rule that rejects a row when its new value in the column named by Parameters[0]
 * compares greater than the value in the column named by Parameters[1]. It raises
 * EMBusinessRuleException with localized message 1058, formatted with both column names.
 */
namespace ContractMgrService.ROService.Rules
{
    using System;
    using System.Data.SqlClient;

    /// <summary>
    /// 值1不得大于值2：实体规则
    /// </summary>
    ///
    /// <remarks>
    /// 先定义类属性值 Value1 Value2，进而确保其值不大于所设属性
    /// </remarks>
    class Value1MustNotBeGreaterThanValue2:BusinessRule
    {
        // 确保Value1属性的值不大于Value2属性的值
        public override void Execute()
        {
            
            object value1 = NewData[this.Parameters[0]];
            object value2 = NewData[this.Parameters[1]];

            // 处于DBNull时不作检查
            if (value1 is System.DBNull || value2 is System.DBNull)
            {
                return;
            }

            // Value1.CompareTo(Value2)> 0 不允许
            if (((IComparable)value1).CompareTo(value2) <= 0)
            {
                return;
            }

            // 此语句 提示错误
            throw new EMBusinessRuleException(string.Format(GetLocalizedString(1058), this.Parameters[0], this.Parameters[1]));
        }
    }
}
