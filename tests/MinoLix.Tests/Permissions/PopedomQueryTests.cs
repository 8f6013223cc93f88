using System.Text.RegularExpressions;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.EvvaFen.DataOperatioinPopedom;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.Permissions
{
    /// <summary>
    /// The rights filter the popedom query builder (020) adds to a module's search, set up as
    /// PopedomQuerySqlCreator sets it up: the user's grade, department, superior department and the module's fields.
    /// </summary>
    public class PopedomQueryTests
    {
        const string Search = "SELECT * FROM 合同视图 WHERE ( ( 合同编号 = @emParaAuto0 ) ) ";

        [Theory]
        // grade D: own records and those of the own department
        [InlineData("u1", "D", 0, "AND ( 责任人 = @emParaZRRID OR 部门编号 = @emParaUserDepartMentID ) ", "@emParaAuto0 @emParaZRRID @emParaUserDepartMentID", "C1 u1 D2")]
        // grade C: also every department below the own one (its id in the superior-department list)
        [InlineData("u1", "C", 0, "AND ( 责任人 = @emParaZRRID OR 上级部门列表 LIKE @emParaUserSuperDepartMentList OR 部门编号 = @emParaUserDepartMentID ) ", "@emParaAuto0 @emParaZRRID @emParaUserSuperDepartMentList @emParaUserDepartMentID", "C1 u1 %D2% D2")]
        // grade B: every department below the own superior department
        [InlineData("u1", "B", 0, "AND ( 责任人 = @emParaZRRID OR 上级部门列表 LIKE @emParaUserSuperDepartMentList ) ", "@emParaAuto0 @emParaZRRID @emParaUserSuperDepartMentList", "C1 u1 %D0%")]
        // grade A and the admin see everything: no filter
        [InlineData("u1", "A", 0, "", "@emParaAuto0", "C1")]
        [InlineData("Admin", "D", 0, "", "@emParaAuto0", "C1")]
        // version 2 (PopedomQueryVer): the department, and for grade B the managed centre
        [InlineData("u1", "B", 2, "AND ( 部门编号 = @emParaUserDepartMentID OR 所属中心编号=@emParaUsermanagerialDepartMent ) ", "@emParaAuto0 @emParaUserDepartMentID @emParaUsermanagerialDepartMent", "C1 D2 M1")]
        public void SearchGetsTheRightsFilterOfTheUsersGrade(string user, string grade, int version, string filter, string names, string values)
        {
            EMPopedomQueryBuilder builder = new EMPopedomQueryBuilder();
            builder.StrViewName = "合同视图";
            builder.StrXMLQuery = "<root><XMLCondition><XLeftParenthesis>(</XLeftParenthesis><XFieldName>合同编号</XFieldName>"
                + "<XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionType>isvalue</XConditionType>"
                + "<XConditionValue>C1</XConditionValue><XRightParenthesis>)</XRightParenthesis><XLinkLogic>and</XLinkLogic></XMLCondition></root>";
            builder.StrUserID = user;
            builder.strUserGrade = grade;
            builder.StrUserDepartmentID = "D2";
            builder.StrUserSuperDepartmentID = "D0";
            builder.StrUserManagerialdepartID = "M1";
            builder.ExistDepart = true;
            builder.ExistSuperDepartList = true;
            builder.Existmanagerialdepart = true;
            builder.QueryBuilderVersion = version;
            builder.FindMode = 1;

            builder.ExecuteBuild();

            Assert.Equal(Search + filter, Regex.Replace(builder.StrOutSQL, "\\s+", " "));
            Assert.Equal(names, string.Join(" ", builder.StrParamsNameList.ToArray()));
            Assert.Equal(values, string.Join(" ", builder.ParamsValueList.ToArray()));
        }

        [Fact]
        public void SearchWithoutConditionsStillGetsTheRightsFilter()
        {
            EMPopedomQueryBuilder builder = new EMPopedomQueryBuilder();
            builder.StrViewName = "合同视图";
            builder.StrXMLQuery = "<root></root>";
            builder.StrUserID = "u1";
            builder.strUserGrade = "D";
            builder.StrUserDepartmentID = "D2";
            builder.ExistDepart = true;
            builder.FindMode = 1;

            builder.ExecuteBuild();

            Assert.Equal("SELECT * FROM 合同视图 WHERE ( 1=1 ) AND ( 责任人 = @emParaZRRID OR 部门编号 = @emParaUserDepartMentID ) ",
                Regex.Replace(builder.StrOutSQL, "\\s+", " "));
        }

        [Theory]
        // the rights are configured for posts 11 and 12; a principal holding post 1 is not of them
        [InlineData("1", false)]
        [InlineData("11", true)]
        public void ModifyRightGoesOnlyToTheUsersOfThePrincipalsPost(string principalPost, bool allowed)
        {
            var db = new InMemoryDataAccess()
                .On("员工表", InMemoryDataAccess.Table("岗位编号,岗位名称", new object[] { principalPost, "合同员" }))
                .On("数据操作权限配置表", InMemoryDataAccess.Table("共享岗位编号列表,拒绝共享用户编号列表,允许修改用户编号列表", new object[] { "11,12", "", "u2" }));

            Assert.Equal(allowed, new OperatioinPopedomValidation(db).Valid(7, "u1", "u2"));
        }
    }
}
