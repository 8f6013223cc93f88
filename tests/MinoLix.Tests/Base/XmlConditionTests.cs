/*
 * Builds query conditions with XmlConditionBuilder and checks both the XML it writes and the
 * server-side readers of that XML. EMPopedomQueryBuilder and EMCustomQueryCondition turn it into
 * parameterized SQL. AdvSearchCustomFun rewrites a this-month condition in place. Two
 * append-condition readers turn a Condition list into a WHERE fragment. Static helpers parse the
 * builder's output and list element or field names, so that layouts compare as arrays. Sample
 * gives the two-condition, one-order builder that several tests start from.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.Util;
using MinoLix.Util.XmlCondition;
using Xunit;

namespace MinoLix.Tests.Base
{
    /// <summary>The XML condition the web side sends to the server: layout, value checks, reading back, prepending.</summary>
    public class XmlConditionTests
    {
        /// <summary>
        /// Parsing the text lets tests check element structure rather than exact string formatting.
        /// </summary>
        static XmlElement Root(XmlConditionBuilder b)
        {
            var doc = new XmlDocument();
            doc.LoadXml(b.GetXmlCondition());
            return doc.DocumentElement;
        }

        /// <summary>
        /// Names come in document order, so comparing arrays fixes both which elements appear and
        /// their order.
        /// </summary>
        static string[] Names(XmlNode node)
        {
            var names = new string[node.ChildNodes.Count];
            for (int i = 0; i < names.Length; i++) names[i] = node.ChildNodes[i].Name;
            return names;
        }

        static string[] Fields(XmlElement root)
        {
            // The relative path selects the XFieldName of each XMLCondition in the condition
            // group, in document order.
            XmlNodeList list = root.SelectNodes("XmlConditionGroup/XMLCondition/XFieldName");
            var names = new string[list.Count];
            for (int i = 0; i < names.Length; i++) names[i] = list[i].InnerText;
            return names;
        }

        static XmlConditionBuilder Sample()
        {
            var b = new XmlConditionBuilder("V_Contract", "Code,Name");
            // The first int is the count of left parentheses and the second the count of right
            // ones: here 2 and 1 give "((" and ")".
            b.AppendSelCondition(2, "Amount", EnumOperator.GreaterEqual, EnumFieldDataType.Int, EnumConditionType.Value, "12", 1, EnumLinkLogic.OR);
            // a<b holds a markup character, and the layout test must still read it back as a<b
            // through InnerText.
            b.AppendSelCondition(0, "Name", EnumOperator.Like, EnumFieldDataType.String, EnumConditionType.Value, "a<b", 1, EnumLinkLogic.AND);
            b.AppendOrderCondition("Code", EnumOrderType.DESC);
            return b;
        }

        [Fact]
        public void ConditionsAndOrderAreWrittenInTheServersLayout()
        {
            XmlElement root = Root(Sample());
            Assert.Equal("root", root.Name);
            // root must have exactly these four children in this order.
            Assert.Equal(new[] { "ViewName", "OutputFieldList", "XmlConditionGroup", "XMLOrderConditionGroup" }, Names(root));
            Assert.Equal("V_Contract", root["ViewName"].InnerText);
            Assert.Equal("Code,Name", root["OutputFieldList"].InnerText);

            XmlNode first = root["XmlConditionGroup"].ChildNodes[0];
            // Each condition has eight elements, and the enum values are written by their names.
            Assert.Equal(new[] { "XLeftParenthesis", "XFieldName", "XOperator", "XDataType", "XConditionType", "XConditionValue", "XRightParenthesis", "XLinkLogic" }, Names(first));
            Assert.Equal("((", first["XLeftParenthesis"].InnerText);
            Assert.Equal("GreaterEqual", first["XOperator"].InnerText);
            Assert.Equal("Int", first["XDataType"].InnerText);
            Assert.Equal("Value", first["XConditionType"].InnerText);
            Assert.Equal(")", first["XRightParenthesis"].InnerText);
            Assert.Equal("OR", first["XLinkLogic"].InnerText);
            Assert.Equal("a<b", root["XmlConditionGroup"].ChildNodes[1]["XConditionValue"].InnerText);

            XmlNode order = root["XMLOrderConditionGroup"].ChildNodes[0];
            Assert.Equal("Code", order["XFieldName"].InnerText);
            Assert.Equal("DESC", order["XOrder"].InnerText);
        }

        /// <summary>
        /// Values are checked against their data type at append time: 1.5 is not an Int, yes is not
        /// a Boolean. A Field condition's value is a field name, so an Int field accepts
        /// OtherField.
        /// </summary>
        [Theory]
        [InlineData(EnumFieldDataType.Int, EnumConditionType.Value, "12", true)]
        [InlineData(EnumFieldDataType.Int, EnumConditionType.Value, "1.5", false)]
        [InlineData(EnumFieldDataType.Boolean, EnumConditionType.Value, "yes", false)]
        [InlineData(EnumFieldDataType.DateTime, EnumConditionType.Value, "not a date", false)]
        [InlineData(EnumFieldDataType.Int, EnumConditionType.Field, "OtherField", true)]
        // no TypeCode: a general edit box's value (here an IN list) is left to the server
        [InlineData(EnumFieldDataType.UniversalEditBox, EnumConditionType.Value, "P1,P2", true)]
        public void ValueConditionsMustFitTheirDataType(EnumFieldDataType type, EnumConditionType kind, string value, bool accepted)
        {
            var b = new XmlConditionBuilder();
            System.Action add = () => b.AppendSelCondition(0, "F", EnumOperator.Equal, type, kind, value, 0, EnumLinkLogic.AND);
            if (accepted)
            {
                add();
                Assert.Equal(1, b.GetSelConditionCount());
            }
            else
            {
                // Assert.Throws needs the exact type, so the builder throws a plain Exception. Its
                // message starts with the fixed prefix, and the condition is not added.
                Assert.StartsWith("conditionValue参数异常:", Assert.Throws<Exception>(add).Message);
                Assert.Equal(0, b.GetSelConditionCount());
            }
        }

        [Fact]
        public void WrittenConditionsReadBackTheSame()
        {
            string xml = Sample().GetXmlCondition();
            var copy = new XmlConditionBuilder("V_Contract", "Code,Name");
            // The same text feeds both overloads: one reads the XMLCondition entries and the other
            // the order entries. The view and output list come from the constructor, so the final
            // string matches only if those match too.
            copy.AppendSelCondition(xml);
            copy.AppendOrderCondition(xml);
            Assert.Equal(2, copy.GetSelConditionCount());
            Assert.Equal(1, copy.GetOrderConditionCount());
            // This is an exact string comparison, so reading back and writing again must reproduce
            // every element and value.
            Assert.Equal(xml, copy.GetXmlCondition());
        }

        [Fact]
        public void PrependedConditionsComeFirstInTheirOwnOrder()
        {
            var b = Sample();
            var other = new XmlConditionBuilder();
            other.AppendSelCondition(0, "A", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, "1", 0, EnumLinkLogic.AND);
            other.AppendSelCondition(0, "B", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, "2", 0, EnumLinkLogic.AND);
            b.PrependSelCondition(other.GetXmlCondition());
            // The prepended pair comes before Sample's two and keeps its own A-then-B order.
            Assert.Equal(new[] { "A", "B", "Amount", "Name" }, Fields(Root(b)));
        }

        [Fact]
        public void ServerQuerySpreadsInListsIntoParametersAndJoinsANoneLinkByAnd()
        {
            var b = new XmlConditionBuilder();
            // The first and third conditions link with None. In the expected SQL every pair is
            // joined by AND, and nothing follows the last condition.
            b.AppendSelCondition(1, "岗位编号", EnumOperator.In, EnumFieldDataType.UniversalEditBox, EnumConditionType.Value, "P1,P2", 1, EnumLinkLogic.None);
            b.AppendSelCondition(1, "员工编号", EnumOperator.NotIn, EnumFieldDataType.String, EnumConditionType.Value, "u1", 1, EnumLinkLogic.AND);
            b.AppendSelCondition(1, "员工编号", EnumOperator.NotEqual, EnumFieldDataType.String, EnumConditionType.Value, "u2", 1, EnumLinkLogic.None);

            // the query builder (020) the server's searches go through; the admin gets no rights filter
            var q = new EMPopedomQueryBuilder();
            q.StrViewName = "员工视图";
            q.StrUserID = "admin";
            q.StrXMLQuery = b.GetXmlCondition();
            q.ExecuteBuild();

            // Whitespace runs are collapsed, so only tokens and their order count. The IN list
            // P1,P2 splits into two parameters, and numbering runs across the whole query: 0 and 1
            // for IN, 2 for NOT IN, 3 for <>.
            Assert.Equal("SELECT * FROM 员工视图 WHERE ( ( 岗位编号 IN (@emParaAuto0,@emParaAuto1) ) AND ( 员工编号 NOT IN (@emParaAuto2) ) AND ( 员工编号 <> @emParaAuto3 ) ) ",
                Regex.Replace(q.StrOutSQL, "\\s+", " "));
            Assert.Equal("@emParaAuto0 @emParaAuto1 @emParaAuto2 @emParaAuto3", string.Join(" ", q.StrParamsNameList.ToArray()));
            // Values line up with the parameter names, one for one.
            Assert.Equal("P1 P2 u1 u2", string.Join(" ", q.ParamsValueList.ToArray()));
        }

        [Fact]
        public void ServerTurnsTheConditionIntoParameterizedSql()
        {
            var b = new XmlConditionBuilder();
            b.AppendSelCondition(2, "Amount", EnumOperator.GreaterEqual, EnumFieldDataType.Int, EnumConditionType.Value, "12", 1, EnumLinkLogic.OR);
            b.AppendSelCondition(0, "Name", EnumOperator.NotEqual, EnumFieldDataType.String, EnumConditionType.Value, "a'b", 1, EnumLinkLogic.AND);
            b.AppendSelCondition(0, "Closed", EnumOperator.EqualNull, EnumFieldDataType.String, EnumConditionType.Value, "", 0, EnumLinkLogic.AND);

            var q = EMCustomQueryCondition.GetConditionByEMConditionXml(b.GetXmlCondition());
            // Parameter names are generated, so the test takes them from ConditionParams and
            // relies on the keys coming in condition order.
            var names = new System.Collections.Generic.List<string>(q.ConditionParams.Keys);
            // EqualNull becomes "is null" with no parameter. That is why EMParaList holds two
            // entries for three conditions.
            Assert.Equal("((Amount>=" + names[0] + ") OR Name<>" + names[1] + ") AND Closed is null ", q.WhereCondition);
            Assert.Equal(2, q.EMParaList.Count);
            Assert.Equal("12", q.ConditionParams[names[0]]);
            Assert.Equal("a'b", q.ConditionParams[names[1]]);
            // Values are inlined as quoted literals with inner quotes doubled: a'b becomes 'a''b'.
            // The Int 12 is quoted too.
            Assert.Equal("((Amount>='12') OR Name<>'a''b') AND Closed is null ", q.WhereConditionWithValues);
        }

        [Fact]
        public void TwoBoundsOnOneFieldKeepTheirOwnValuesAndAnEmptyMergeAddsNothing()
        {
            var b = new XmlConditionBuilder();
            b.AppendSelCondition(0, "Amount", EnumOperator.GreaterEqual, EnumFieldDataType.Int, EnumConditionType.Value, "60", 0, EnumLinkLogic.AND);
            b.AppendSelCondition(0, "Amount", EnumOperator.LessEqual, EnumFieldDataType.Int, EnumConditionType.Value, "120", 0, EnumLinkLogic.AND);

            var q = EMCustomQueryCondition.GetConditionByEMConditionXml(b.GetXmlCondition());
            // Each bound keeps its own value, 60 and 120, even though both are on Amount.
            Assert.Equal("Amount>='60' AND Amount<='120' ", q.WhereConditionWithValues);

            // Merging a fresh, empty condition leaves the WHERE text as it was.
            q.Merge(new EMCustomQueryCondition());
            Assert.Equal("Amount>='60' AND Amount<='120' ", q.WhereConditionWithValues);
        }

        /// <summary>
        /// Each case gives the operator on a thismonth value, the index of the condition that holds
        /// the period's end after rewriting, and the operator expected there.
        /// </summary>
        [Theory]
        // a period on a date-time field ends before the first day after it, so the whole last day belongs to it
        [InlineData("Equal", 1, "Less")]
        [InlineData("Greater", 0, "GreaterEqual")]
        [InlineData("LessEqual", 2, "Less")]
        [InlineData("NotEqual", 0, "GreaterEqual")]
        public void ThisMonthsAdvancedSearchKeepsItsLastDayWhole(string op, int endNode, string endOp)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<XmlConditionGroup><XMLCondition><XLeftParenthesis/><XFieldName>登记日期</XFieldName><XOperator>" + op
                + "</XOperator><XDataType>DateTime</XDataType><XConditionType>Value</XConditionType><XConditionValue>thismonth</XConditionValue>"
                + "<XRightParenthesis/><XLinkLogic>AND</XLinkLogic></XMLCondition></XmlConditionGroup>");
            // GetFunResult changes doc in place, so the rewritten conditions are read from doc
            // after the call.
            new AdvSearchCustomFun().GetFunResult(doc.DocumentElement, doc.DocumentElement.FirstChild);
            XmlNode end = doc.DocumentElement.ChildNodes[endNode];
            Assert.Equal(endOp, end["XOperator"].InnerText);
            // 1 - Day moves today back to day 1; AddMonths(1) then gives day 1 of next month. On
            // day 17, for example, AddDays(-16) gives day 1. The value is compared in the current
            // culture's short date form.
            Assert.Equal(DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(1).ToShortDateString(), end["XConditionValue"].InnerText);
        }

        [Fact]
        public void AppendConditionGivesEachConditionItsOwnParameterAndNoneToANullTest()
        {
            // two conditions on one field, as in GetAppendConditionToSqlWhere's sample, and a null test
            var append = new MinoLix.BL.AppendController.GetAppendConditionToSqlWhere();
            // This reader takes each condition's parentheses and link text as given. It names each
            // parameter @ + field + a counter that runs across conditions, so two conditions on
            // 合同状态 get 0 and 1.
            string sql = append.GetCondition("<Condition>"
                + "<XMLCondition><XFieldName>合同状态</XFieldName><XLeftParenthesis>(</XLeftParenthesis><XOperator>Equal</XOperator>"
                + "<XConditionValue>关闭</XConditionValue><XRightParenthesis>)</XRightParenthesis><XLinkLogic>And</XLinkLogic></XMLCondition>"
                + "<XMLCondition><XFieldName>合同状态</XFieldName><XLeftParenthesis>(</XLeftParenthesis><XOperator>Like</XOperator>"
                + "<XConditionValue>关</XConditionValue><XRightParenthesis>)</XRightParenthesis><XLinkLogic>And</XLinkLogic></XMLCondition>"
                + "<XMLCondition><XFieldName>备注</XFieldName><XLeftParenthesis>(</XLeftParenthesis><XOperator>EqualNull</XOperator>"
                + "<XConditionValue></XConditionValue><XRightParenthesis>)</XRightParenthesis><XLinkLogic></XLinkLogic></XMLCondition></Condition>");
            // The null test gets "is null" and no parameter. Its empty link leaves only a trailing
            // space.
            Assert.Equal("(合同状态=@合同状态0) And (合同状态 like @合同状态1) And (备注 is null) ", sql);
            Assert.Equal(2, append.EMParaList.Count);
            Assert.Equal("关闭", MinoLix.Tests.Fakes.InMemoryDataAccess.Param(append.EMParaList, "@合同状态0"));
            // Like puts the % wildcards into the parameter value and leaves a bare parameter in
            // the SQL.
            Assert.Equal("%关%", MinoLix.Tests.Fakes.InMemoryDataAccess.Param(append.EMParaList, "@合同状态1"));
        }

        [Fact]
        public void BudgetAppendConditionReadsEachConditionAndMatchesALikeValueAnywhere()
        {
            // the budget controllers' append condition (GroupBudgetControl, BudgetControlNoGroup): each condition's own
            // field, operator and parentheses; a like value between wildcards
            Type type = typeof(MinoLix.BL.AppendController.GetAppendConditionToSqlWhere).Assembly.GetType("MinoLix.BL.BudgetController.BudgetAppendCondition");
            // Passing true to CreateInstance lets the test build the type even if its constructor
            // is not public.
            object append = Activator.CreateInstance(type, true);
            string sql = (string)type.GetMethod("GetCondition").Invoke(append, new object[] { "<Condition>"
                + "<XMLCondition><XFieldName>合同状态</XFieldName><XLeftParenthesis>(</XLeftParenthesis><XOperator>Equal</XOperator>"
                + "<XConditionValue>关闭</XConditionValue><XRightParenthesis>)</XRightParenthesis><XLinkLogic> And </XLinkLogic></XMLCondition>"
                + "<XMLCondition><XFieldName>合同名称</XFieldName><XLeftParenthesis>(</XLeftParenthesis><XOperator>Like</XOperator>"
                + "<XConditionValue>采购</XConditionValue><XRightParenthesis>)</XRightParenthesis><XLinkLogic></XLinkLogic></XMLCondition></Condition>" });
            // Here the parameter is named after the value, not the field. Like has no space before
            // it and wraps the parameter in '%'+...+'%' inside the SQL, and the fragment has no
            // trailing space.
            Assert.Equal("(合同状态=@关闭) And (合同名称like '%'+@采购+'%')", sql);
        }
    }
}
