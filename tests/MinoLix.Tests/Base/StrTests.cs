/*
 * Checks StrOperator.ToChinaMoneyNum on zero, inner zeros, the ten-thousand and hundred-million
 * units, values under one and a negative. Also checks Spell.GetAllChar's pinyin initials and
 * ReplaceSpeStr's unescaping.
 */
using MinoLix.Util.Str;
using Xunit;

namespace MinoLix.Tests.Base
{
    public class StrTests
    {
        [Theory]
        [InlineData(0, "零元整")]
        [InlineData(1004.5, "壹仟零肆元伍角整")]
        [InlineData(100010.07, "壹拾万零壹拾元零柒分")]
        [InlineData(10000.01, "壹万元零壹分")]
        [InlineData(120000000, "壹亿贰仟万元整")]
        [InlineData(0.5, "伍角整")]
        [InlineData(-12.345, "负壹拾贰元叁角伍分")]
        public void MoneyInChineseCapitals(double money, string expected)
        {
            Assert.Equal(expected, StrOperator.ToChinaMoneyNum(money));
        }

        [Fact]
        public void ControlIdsTakeThePinyinInitials()
        {
            Assert.Equal("htbh_A1", Spell.GetAllChar("合同编号_A1"));
            Assert.Equal("<a>", StrOperator.ReplaceSpeStr("&lt;a&gt;"));
        }
    }
}
