/*
 * Tests the contract-draft numbering rules. These cover formatting a single number by its order
 * rule, the stored values of NumberOrderRule, and DraftNumRuleBL's preview HTML and single-rule
 * XML. The BL reads from an in-memory table that is attached to its private DAL. A failing data
 * source and the deletion of a draft link's sign are tested the same way.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using MinoLix.Biz.FormatContractDraft;
using MinoLix.Biz.FormatDraft;
using MinoLix.DA.ContractDraft;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.Drafts
{
    public class DraftNumberingTests
    {
        /// <summary>
        /// Sets the local connection string before the BL is made, then takes the private _dal that
        /// the BL created and attaches the fake data to it.
        /// </summary>
        static DraftNumRuleBL RulesFrom(InMemoryDataAccess data)
        {
            InMemoryDataAccess.UseLocalConnectionString();
            var bl = new DraftNumRuleBL();
            var dal = (DraftNumRuleDA)typeof(DraftNumRuleBL).GetField("_dal", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bl);
            InMemoryDataAccess.Attach(dal, data);
            return bl;
        }

        static InMemoryDataAccess Rules(params string[][] rows)
        {
            var data = new InMemoryDataAccess();
            // Each row gives, in order, the id, order rule, prefix, suffix and an increase flag
            // written as "True" or "False".
            var t = data.Add("格式化合同草案模板编号规则表", "编号", "排序规则", "编号前缀", "编号后缀", "是否自增");
            foreach (var r in rows) t.Rows.Add(r);
            return data;
        }

        /// <summary>
        /// With only OrderRule set, the number is wrapped in 第 and 条. Chinese numerals write a
        /// skipped place as 零, so 105 becomes 一百零五, and they keep the leading 一 in 一十. Letters
        /// repeat once the alphabet is used up: 27 gives (27-1)%26 = 0, which is "a", repeated
        /// (27-1)/26+1 = 2 times, so "aa". In the same way 52 gives "zz".
        /// </summary>
        [Theory]
        [InlineData("1", 12, "第12条")]
        [InlineData("一", 1, "第一条")]
        [InlineData("一", 10, "第一十条")]
        [InlineData("一", 105, "第一百零五条")]
        [InlineData("一", 1010, "第一千零一十条")]
        [InlineData("a", 27, "第aa条")]
        [InlineData("a", 52, "第zz条")]
        [InlineData("A", 3, "第C条")]
        public void NumberFollowsTheOrderRule(string orderRule, int value, string expected)
        {
            var rule = new ContractDraftNumberRule { OrderRule = orderRule };
            Assert.Equal(expected, rule.GetNumberRule(value));
        }

        [Theory]
        [InlineData(NumberOrderRule.EnglishLower, 0)]
        [InlineData(NumberOrderRule.EnglishUpper, 1)]
        [InlineData(NumberOrderRule.Numer, 2)]
        [InlineData(NumberOrderRule.ChineseUpper, 3)]
        [InlineData(NumberOrderRule.SpecialChar, 4)]
        public void NumberOrderRuleKeepsStoredValues(NumberOrderRule rule, int stored)
        {
            // These integers are what the rule table stores, so renumbering the enum would misread
            // existing rules.
            Assert.Equal(stored, (int)rule);
        }

        [Fact]
        public void PreviewShowsEachRuleThreeTimesInRowsOfThree()
        {
            // The rows are an Arabic rule, a Chinese rule, a non-increasing rule with markup
            // characters, a rule whose id holds a quote, and an unknown order rule "X".
            var bl = RulesFrom(Rules(
                new[] { "R1", "1", "第", "条", "True" },
                new[] { "R2", "一", "(", ")", "True" },
                new[] { "R3", "A", "<", ">", "False" },
                new[] { "R'4", "a", "", ".", "True" },
                new[] { "R5", "X", "第", "条", "True" }));

            string html, err;
            Assert.True(bl.GetDraftNumRulePreViewHtml(out html, out err));

            // An increasing rule counts 1 to 3, each shown with its prefix and suffix.
            Assert.Contains("<li>第1条 合同文本</li><li>第2条 合同文本</li><li>第3条 合同文本</li>", html);
            Assert.Contains("<li>(一) 合同文本</li><li>(二) 合同文本</li><li>(三) 合同文本</li>", html);
            // a rule that does not increase prints prefix, rule and suffix, HTML-encoded
            Assert.Equal(3, Regex.Matches(html, "<li>&lt;A&gt; 合同文本</li>").Count);
            Assert.Contains("<li>a. 合同文本</li><li>b. 合同文本</li><li>c. 合同文本</li>", html);
            // an unknown rule gives only prefix and suffix
            Assert.Contains("<li>第条 合同文本</li>", html);
            // a row break after every third cell, none after the last
            Assert.Equal(1, Regex.Matches(html, "</tr><tr>").Count);
            // The five rules make a row of three cells and a row of two, and the table closes
            // directly after the last cell.
            Assert.EndsWith("</td></tr></table>", html);
            // the id's quote cannot close the script string inside the attribute
            Assert.DoesNotContain("'R'4'", html);
            Assert.DoesNotContain("\"R'4\"", html);
            // List items alternate the li_even and li_odd classes.
            Assert.Matches("li_even.*li_odd.*li_even.*li_odd.*li_even", html);
        }

        [Fact]
        public void RuleByIdReturnsOnlyItsTableNode()
        {
            var bl = RulesFrom(Rules(new[] { "R1", "1", "第", "条", "True" }, new[] { "R2", "a", "", ".", "False" }));
            string xml, err;
            Assert.True(bl.GetDraftNumRuleByNumRuleID("R2", out xml, out err));
            // The XML is the matching row's Table element alone, with no rows of other rules.
            Assert.StartsWith("<Table>", xml);
            Assert.Contains("<编号>R2</编号>", xml);
            Assert.DoesNotContain("R1", xml);
        }

        [Fact]
        public void FailedQueryReturnsFalseWithReason()
        {
            var data = Rules();
            // Any query on the fake now throws this exception.
            data.Failure = new InvalidOperationException("no database");
            var bl = RulesFrom(data);
            string html, err;
            // The method catches the failure, returns false, leaves the HTML empty and puts the
            // exception message in err.
            Assert.False(bl.GetDraftNumRulePreViewHtml(out html, out err));
            Assert.Equal("", html);
            Assert.Contains("no database", err);
        }

        [Fact]
        public void LoggingOutADraftLinkDeletesItsSign()
        {
            // EMFormatDraft logs the one-time link of a draft out once it is checked: its sign must be gone after that
            InMemoryDataAccess.UseLocalConnectionString();
            var data = new InMemoryDataAccess();
            var biz = new UrlValidateBiz();
            // UrlValidateBiz keeps its DAO in the private field ContractDao, so the fake is
            // attached through reflection.
            InMemoryDataAccess.Attach((MinoLix.DA.FormatDraft.UrlValidateDAO)typeof(UrlValidateBiz)
                .GetField("ContractDao", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(biz), data);
            string err;
            Assert.True(biz.LogoutContractDraftSign("G1", out err));
            // Logging out must run exactly one command, a DELETE whose @UrlValidateSign parameter
            // is the given sign.
            var command = Assert.Single(data.Executed);
            Assert.StartsWith("DELETE FROM EMWorkFlowUrlSecurityValidate", command.Key);
            Assert.Equal("G1", InMemoryDataAccess.Param(command.Value, "@UrlValidateSign"));
        }
    }
}
