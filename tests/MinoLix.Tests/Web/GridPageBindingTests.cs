using System;
using System.Data;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace MinoLix.Tests.Web
{
    /// <summary>
    /// Grid pages whose markup binds the grid's events to the page's handlers, asked on the web site: a
    /// callback of the grid, as the DevExpress stand-in reads it (__CALLBACKID, __CALLBACKPARAM), runs the page's handler.
    /// </summary>
    [Collection("web site")]
    public class GridPageBindingTests : SiteTest
    {
        public GridPageBindingTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void GroupResultGridCallbackRunsThePagesCallbackHandler()
        {
            // the page's load catches the session it cannot read; the grid's callback then runs
            // GroupResultGridView_CustomCallback, which binds the group result again and fails at the module the session lacks
            Assert.Contains("at GroupResultContentPage.GroupResultGridView_CustomCallback ",
                site.PostBack("GroupResultContentPage.aspx", "__CALLBACKID=ASPxGridView1&__CALLBACKPARAM=refresh"));
        }

        [Fact]
        public void GroupResultFillsTheEmptyCellsOfLongAndYesNoColumnsWithTheirTypesEmptyValue()
        {
            // GetGroupData fills the empty cells of the group result before the grid binds it; a count over a bigint
            // column comes back as Int64, a flag as Boolean. Made without its constructor: EMBasePage's opens the
            // application server's channel from the web settings.
            DataSet result = new DataSet();
            DataTable table = result.Tables.Add("Table");
            table.Columns.Add("部门");
            table.Columns.Add("数量", typeof(long));
            table.Columns.Add("已签", typeof(bool));
            table.Rows.Add("D1", DBNull.Value, DBNull.Value);
            object page = FormatterServices.GetUninitializedObject(typeof(GroupResultContentPage));
            typeof(GroupResultContentPage).GetMethod("FillDSNullField", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(page, new object[] { result });
            Assert.Equal("D1", table.Rows[0]["部门"]);
            Assert.Equal(0L, table.Rows[0]["数量"]);
            Assert.Equal(false, table.Rows[0]["已签"]);
        }

        [Fact]
        public void PartMangerOpensPastTheParserToItsOwnLoad()
        {
            // one settingGrid: the page compiles and runs its own Page_Load, which stops at the session it reads
            string page = site.Open("WebPage/EvaluationPaper/PartManger.aspx", null, HttpStatusCode.InternalServerError);
            Assert.DoesNotContain("Parser Error", page);
            Assert.Contains("at IxvoVia.WebPage.EvaluationPaper.WebPage_EvaluationPaper_PartManger.Page_Load ", page);
        }
    }
}
