using ContractMgrService.ROService;
using Xunit;

namespace MinoLix.Tests.Budget
{
    /// <summary>
    /// The save and budget services of the running server (no SQL Server there), one call each through
    /// the client proxy, the server channel and the service's invoker.
    /// </summary>
    public class BudgetServiceCallTests : MinoLix.Tests.Server.ServerTest
    {
        public BudgetServiceCallTests(MinoLix.Tests.Server.RunningServer server) : base(server)
        {
        }

        [Fact]
        public void SaveAnswersFalseWithTheGeneralErrorWhenTheModuleIsNotInTheServersCache()
        {
            // the cache is filled from SQL Server; without it the module's config is missing
            var saver = server.Proxy(CoDataVindicateSaverService.Create);
            string key, errMsg;
            Assert.False(saver.UpdateDataAccordToXMLAndSaveHistoryData("Chinese", "U001", 9001, "FY001",
                "<NewDataSet><费用表><单号>FY001</单号></费用表></NewDataSet>", "", EMDependDataBaseOperType.otDel, out key, out errMsg));
            Assert.Equal("", key);
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);
        }

        [Fact]
        public void BudgetServiceAnswersFalseWithTheQuerysErrorWhenNoSqlServerIsThere()
        {
            var budget = server.Proxy(ContractMgrService.ROService.EMBudgetService.CoEMBudgetService.Create);
            string dataXml, errMsg;
            Assert.False(budget.GetButtonInfos(9001, out dataXml, out errMsg));
            Assert.Equal("", dataXml);
            Assert.NotEqual("", errMsg);
        }
    }
}
