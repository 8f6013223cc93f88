/*
 * Tests rules built from expression text by BusinessOperation.Parse: each rule must refuse only
 * the record data that breaks it, and its message must come from the language table the
 * constructor places in the AppDomain data slot "EMUILanguage". Dispose puts the earlier slot
 * value back, so other tests keep their own cache. Each case builds a one-row 合同表, parses the
 * rule, gives it the data and the language "English", runs Execute and compares any
 * EMBusinessRuleException message with the expected refusal.
 */
using System;
using System.Data;
using ContractMgrService.ROService;
using ContractMgrService.ROService.Rules;
using MinoLix.EMData;
using Mirono.DEO.Typed;
using Xunit;

namespace MinoLix.Tests.Validation
{
    /// <summary>
    /// Rules of the save chain, made from their expression by BusinessOperation.Parse as the adapter makes them,
    /// checking the data of a record; their messages come from the UI language table of the server's data cache.
    /// </summary>
    public class RuleChainTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the slot's value from
        /// before the swap, which may be null.
        /// </summary>
        readonly object oldTexts = AppDomain.CurrentDomain.GetData("EMUILanguage");

        public RuleChainTests()
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("EMUILanguage");
            foreach (string c in new[] { "English", "Chinese", "FanTi" })
                t.Columns.Add(c, typeof(string));
            t.Columns.Add("ID", typeof(int));
            // Each expected refusal is the English text of ID 1056, a CR LF, then the 1058
            // template with {0} and {1} filled by the two field names.
            t.Rows.Add("System prompt:", "系统提示：", "系統提示：", 1056);
            t.Rows.Add("{0} must not be greater than {1}", "{0}不能大于{1}", "{0}不能大於{1}", 1058);
            ds.AcceptChanges();
            AppDomain.CurrentDomain.SetData("EMUILanguage", new EntitySet<EMUILanguage>(ds));
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.SetData("EMUILanguage", oldTexts);
        }

        static BusinessData Data(string first, string second)
        {
            DataTable t = new DataTable("合同表");
            t.Columns.Add("开始日期");
            t.Columns.Add("结束日期");
            // A null start date is stored as DBNull, which Value1MustNotBeGreaterThanValue2 lets
            // through; the end date is always stored as given.
            t.Rows.Add(first == null ? (object)DBNull.Value : first, second);
            BusinessData data = new BusinessData();
            data.MainDataSet = new DataSet();
            data.MainDataSet.Tables.Add(t);
            return data;
        }

        /// <summary>
        /// "2026-02-01" after "2026-01-01" is refused; equal dates pass; an empty 开始日期 fails
        /// KeyFieldValueMustNotBeNull, while an empty 结束日期 does not concern it.
        /// </summary>
        [Theory]
        [InlineData("Value1MustNotBeGreaterThanValue2(开始日期,结束日期)", "2026-02-01", "2026-01-01", "System prompt:\r\n开始日期 must not be greater than 结束日期")]
        [InlineData("Value1MustNotBeGreaterThanValue2(开始日期,结束日期)", "2026-01-01", "2026-01-01", null)]
        [InlineData("Value1MustNotBeGreaterThanValue2(开始日期,结束日期)", null, "2026-01-01", null)]
        // a message ID the language table does not hold comes as the ID itself
        [InlineData("KeyFieldValueMustNotBeNull(开始日期)", "", "2026-01-01", "System prompt:\r\nRule_KeyFieldValueMustNotBeNull")]
        [InlineData("KeyFieldValueMustNotBeNull(开始日期)", "2026-01-01", "", null)]
        public void RuleRefusesOnlyTheDataThatBreaksIt(string expression, string first, string second, string refusal)
        {
            BusinessOperation rule = BusinessOperation.Parse(expression);
            rule.NewData = Data(first, second);
            rule.Language = "English";

            // Record.Exception gives null when Execute does not throw, so a null refusal requires
            // that no exception at all was raised.
            Exception error = Record.Exception(() => rule.Execute());

            if (refusal == null)
                Assert.Null(error);
            else
                Assert.Equal(refusal, Assert.IsType<EMBusinessRuleException>(error).Message);
        }
    }
}
