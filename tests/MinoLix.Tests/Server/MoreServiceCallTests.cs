/*
 * Calls services of the RunningServer class fixture through proxies it makes, one call per test.
 * The services' work reaches a SQL Server that is not there, so most tests expect false, empty out
 * data and an error text. Where the service answers the general message, the test compares it with
 * ServerError; where it passes its own error on, only a non-empty text is required. The asset
 * import buttons are the exception: that call succeeds, and its XML is read back as a DataSet.
 */
using System.Linq;
using Xunit;

namespace MinoLix.Tests.Server
{
    /// <summary>
    /// More of the server's services, each called once through its client proxy, the server channel and its
    /// invoker; the SQL Server of the server's DBConfig.xml is not there, so each answers its own error.
    /// </summary>
    public class MoreServiceCallTests : MinoLix.Tests.Server.ServerTest
    {
        /// <summary>
        /// The text the services put in errMsg in place of the connection error.
        /// </summary>
        const string ServerError = "系统运行出错，请联系系统管理员！";

        /// <summary>
        /// xUnit hands in the one RunningServer it creates for this class, through ServerTest's
        /// IClassFixture.
        /// </summary>
        public MoreServiceCallTests(MinoLix.Tests.Server.RunningServer server) : base(server)
        {
        }

        [Fact]
        public void RegionListsAnswerTheLoggedDatabaseError()
        {
            var region = server.Proxy(MinoLix.BL.ROService.RegionServer.CoRegionService.Create);
            string dataXml, errMsg;
            Assert.False(region.GetCityAndPost("江苏", out dataXml, out errMsg));
            Assert.Equal("", dataXml);
            Assert.Equal(ServerError, errMsg);
        }

        [Fact]
        public void WorkRemindersAnswerTheLoggedDatabaseError()
        {
            var remind = server.Proxy(MinoLix.BL.ROService.RemindServer.CoRemindService.Create);
            string dataXml, errMsg;
            Assert.False(remind.GetWorkRemind("U001", out dataXml, out errMsg));
            Assert.Equal("", dataXml);
            Assert.Equal(ServerError, errMsg);
        }

        [Fact]
        public void SavedSearchConditionAnswersTheLoggedDatabaseError()
        {
            var service = server.Proxy(ContractMgrService.ROService.CoPublicService.Create);
            string dataXml, errMsg;
            Assert.False(service.GetSearchCondition("G001", out dataXml, out errMsg));
            Assert.Equal(ServerError, errMsg);
        }

        [Fact]
        public void ChartSchemeAnswersTheDatabaseErrorItself()
        {
            var charts = server.Proxy(Your.Namespaces.Goes.Here.CoGetDataService.Create);
            string dataXml, errMsg;
            Assert.False(charts.GetFlashChartSchemeDS(1001, out dataXml, out errMsg));
            Assert.Equal("", dataXml);
            // Only a non-empty text is checked, since the error here is the service's own and not
            // the general message.
            Assert.NotEqual("", errMsg);
        }

        [Fact]
        public void GridOfEveryRowAnswersTheLoggedDatabaseError()
        {
            var grid = server.Proxy(ContractMgrService.ROService.DataRevelationServer.CoGridAndRelationDataService.Create);
            int pageCount;
            string keyFieldName, dataXml, errMsg;
            Assert.False(grid.GetGridData("G001", -100, out pageCount, out keyFieldName, out dataXml, out errMsg));
            // A failed page query leaves the page count at 0 as well as the data empty.
            Assert.Equal(0, pageCount);
            Assert.Equal("", dataXml);
            Assert.Equal(ServerError, errMsg);
        }

        [Fact]
        public void ReportSchemasAnswerTheDatabaseErrorItself()
        {
            var reports = server.Proxy(ContractMgrService.ROService.BrasaVelService.CoBrasaVelService.Create);
            string dataXml, errMsg;
            Assert.False(reports.GetSchemas(1001, "动态运营", out dataXml, out errMsg));
            Assert.Equal("", dataXml);
            Assert.NotEqual("", errMsg);
        }

        [Fact]
        public void ChartDataSaveAnswersItsGuidAndTheDatabaseErrorItself()
        {
            var stat = server.Proxy(Your.Namespaces.Goes.Here.CoDataStatService.Create);
            string guid, errMsg;
            Assert.False(stat.SaveChartDataXml("<root><ListTableName>SupplyRelation</ListTableName></root>", out guid, out errMsg));
            // The guid is answered even though the save fails; 36 is the length of a GUID's
            // hyphenated text form, 32 hex digits plus 4 hyphens.
            Assert.Equal(36, guid.Length);
            Assert.StartsWith("Snix_Connect", errMsg);
        }

        [Fact]
        public void AssetImportButtonsComeBackAsTheToolbarAndButtonTables()
        {
            var service = server.Proxy(DalleNix.CoAssBinaryConfigService.Create);
            string dataXml, errMsg;
            // This call answers true with an empty errMsg although no SQL Server is reachable.
            Assert.True(service.CreateAssBtn(24000309, out dataXml, out errMsg));
            Assert.Equal("", errMsg);
            System.Data.DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataXml);
            // The table names and their order must both match: the toolbar table first, the button
            // table second.
            Assert.Equal(new[] { "ListToolStrip", "ButtonList" }, ds.Tables.Cast<System.Data.DataTable>().Select(t => t.TableName));
        }
    }
}
