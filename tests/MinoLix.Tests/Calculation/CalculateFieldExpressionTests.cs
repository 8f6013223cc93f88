using System;
using System.Collections;
using Valrevel.Expressions;
using Xunit;

namespace MinoLix.Tests.Calculation
{
    public class CalculateFieldExpressionTests
    {
        [Fact]
        public void DatesTakeTheirDaysAndTwoDatesGiveTheSpanBetweenThem()
        {
            // the values as EMCalculateField's table holds them: a datetime, and a number of the "day" unit as a TimeSpan
            Hashtable values = new Hashtable { { "签订日期", new DateTime(2026, 3, 1) }, { "工期", TimeSpan.FromDays(30) },
                { "验收日期", new DateTime(2026, 4, 15) } };
            GetValueDelegate get = (sender, name) => ((Hashtable)sender)[name];

            Assert.Equal(new DateTime(2026, 3, 31), new RpnParser().Evaluate("签订日期 + 工期", values, get));
            Assert.Equal(TimeSpan.FromDays(45), new RpnParser().Evaluate("验收日期 - 签订日期", values, get));
            Assert.Equal(true, new RpnParser().Evaluate("签订日期 + 工期 <> 验收日期", values, get));
        }
    }
}
