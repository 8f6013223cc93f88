using System.Reflection;
using ContractMgrService.ROService.Common;
using ContractMgrService.ROService.RemindServer;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.Reminders
{
    /// <summary>
    /// The server's ReminderService over the database stand-in.
    /// </summary>
    public class ReminderServiceTests
    {
        [Fact]
        public void AReminderProcedureNotConfiguredInSynthesisRemindIsNotRun()
        {
            var service = new ReminderService();
            var data = new InMemoryDataAccess();
            data.Add("EMSynthesisRemind", "ApplySoftName", "ProjectName").Rows.Add("EMGetSpecifyEmployeeIntegraRemind", "合同");
            typeof(DataAccessBase).GetField("dataAccessIntf", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(typeof(ReminderService).GetField("reminder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service), data);

            string dataXml, errMsg;
            Assert.False(service.GetSysRemindInfo("U001", "EMGetSpecifyEmployeeRemind", out dataXml, out errMsg));
            Assert.Equal("未配置的提醒存储过程！", errMsg);
        }
    }
}
