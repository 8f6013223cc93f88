using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using Xunit;

namespace MinoLix.Tests.Server
{
    /// <summary>
    /// ContractMgrService.exe started in a folder with its DBConfig.xml (a SQL Server on 127.0.0.1 that is not
    /// there), one call per service folder through the client proxy, the server channel and the service's invoker.
    /// </summary>
    public class ServiceCallTests : MinoLix.Tests.Server.ServerTest
    {
        /// <summary>
        /// One RunningServer per class, shared by every test here.
        /// </summary>
        public ServiceCallTests(MinoLix.Tests.Server.RunningServer server) : base(server)
        {
        }

        [Fact]
        public void ConfigurationTableNameThatIsNoPlainNameIsRefusedBeforeAnyQuery()
        {
            var service = server.Proxy(ContractMgrService.ROService.Configuration.ColumnVisibilityConfigServer.CoColumnVisibilityConfigService.Create);
            string dataXml, errMsg;
            // The name holds a semicolon and a second statement, so the service refuses it with
            // its fixed message before reaching the database, and dataXml stays empty.
            Assert.False(service.GetTableSchema("合同表;drop table 合同表", out dataXml, out errMsg));
            Assert.Equal("", dataXml);
            Assert.Equal("表或视图名称无效", errMsg);
        }

        [Fact]
        public void ViewFieldUpgradeThatFailsAnswersTheServersError()
        {
            var captions = server.Proxy(Your.Namespaces.Goes.Here.CoGridColumnCaptionConfigService.Create);
            string errMsg;
            // UpgradeViewField has only errMsg as an out value; a failed upgrade gives the general
            // message.
            Assert.False(captions.UpgradeViewField(1001, "合同视图", out errMsg));
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);
        }

        [Fact]
        public void RemServiceRaisesOnTheServerWhenTheModuleNumberIsNoNumber()
        {
            var service = server.Proxy(MinoLix.Rem.ROService.AuditIndividuationConfig.CoAuditIndividuationConfigService.Create);
            string errMsg;
            // The server's exception crosses the channel as a ServerException whose
            // ServerClassName names the server-side type; the module number argument holds no
            // digits, so parsing it throws FormatException.
            ServerException error = Assert.Throws<ServerException>(() => service.DeleteAuditConfig("U001", "第一", out errMsg));
            Assert.Equal("FormatException", error.ServerClassName);
        }

        [Fact]
        public void CooperationRaisesOnTheServerWhenItsXmlIsNotWellFormed()
        {
            var cooperation = server.Proxy(ContractMgrService.ROService.BusinessCooperation.CoCooperationService.Create);
            // The XML "<root>" is never closed, so parsing it on the server throws XmlException.
            ServerException error = Assert.Throws<ServerException>(() => cooperation.PopedomToClick("<root>", "SHARE"));
            Assert.Equal("XmlException", error.ServerClassName);
        }

        [Fact]
        public void ModuleSearchFieldsThatCannotBeClearedAnswerTheServersDeleteFailure()
        {
            var service = server.Proxy(ContractMgrService.ROService.FunModuleMulSearchDefField.CoFunModuleMulSearchDefFieldService.Create);
            string errMsg;
            // Here the service answers its own delete-failure message rather than the general one.
            Assert.False(service.UpdateConfig(1001, "", out errMsg));
            Assert.Equal("删除失败！", errMsg);
        }

        [Fact]
        public void GeneralServiceAnswersTheServersTimeAndReportsTheSessionStoreUnreachable()
        {
            var general = server.Proxy(MinoLix.GeneralService.CoGeneralService.Create);
            // The server runs on this machine with the same clock, so its time must fall within
            // one second on either side of the call.
            DateTime before = DateTime.Now.AddSeconds(-1);
            DateTime serverTime = general.GetServerDateTime();
            Assert.InRange(serverTime, before, DateTime.Now.AddSeconds(1));

            // the session manager catches the connection error: the read fails and the error comes back
            string errorInfo, sessionXml;
            Assert.False(general.ReadEMSessionXML("G001", out errorInfo, out sessionXml));
            Assert.Equal("", sessionXml);
            Assert.Equal("系统运行出错，请联系系统管理员！", errorInfo);
        }

        [Fact]
        public void ContractMoneyOfTheDataMaintenanceAnswersFalseWithTheLoadersErrorWhenNoSqlServerIsThere()
        {
            // the web side's data-maintenance service (EMDataVindicatorSer) on this server's channel, made without its
            // constructor (AccessROServer's reads the web settings): the loader's query fails and leaves no money string
            var service = (MinoLix.DataVindicationServer.EMDataVindicatorSer)System.Runtime.Serialization.FormatterServices
                .GetUninitializedObject(typeof(MinoLix.DataVindicationServer.EMDataVindicatorSer));
            // No constructor ran, so these fields are unset; pointing them at the fixture's port
            // sends the service's calls to the running server.
            service.binMessageStand = new BinMessage();
            service.ipTcpChannelStand = new IpTcpClientChannel { Hostname = "127.0.0.1", Port = server.Port, Timeout = 120 };
            string contractMoney, arrangedMoney, errMsg;
            // Both money out values come back as empty strings, not null, when the loader fails.
            Assert.False(service.GetCurrentContractMoenyAndArrangeHTMoney("HT001", out contractMoney, out arrangedMoney, out errMsg));
            Assert.Equal("", contractMoney);
            Assert.Equal("", arrangedMoney);
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);
        }

        [Fact]
        public void WorkFlowEngineCarriesTheSignToTheEngineAndAnswersItsErrorWhenNoSqlServerIsThere()
        {
            var engine = server.Proxy(MinoLix.Rem.WorkFlow.CoWorkFlowRemEngine.Create);
            // The sign's fields travel to the server inside the call; the query they lead to
            // fails, so resultXml is empty.
            MinoLix.Rem.WorkFlow.RemWorkFlowSign sign = new MinoLix.Rem.WorkFlow.RemWorkFlowSign();
            sign.Gnid = 1001;
            sign.KeyFieldValue = "HT001";
            sign.UserID = "U001";
            sign.PostId = "P001";
            string resultXml, errorInfo;
            Assert.False(engine.GetUsuableWFTempable(sign, out resultXml, out errorInfo));
            Assert.Equal("", resultXml);
            Assert.Equal("系统运行出错，请联系系统管理员！", errorInfo);
        }

        [Fact]
        public void JobsThatQueryAnswerFalseWithTheErrorWhenNoSqlServerIsThere()
        {
            // answer and errMsg are reused for every call below; each call overwrites its out
            // parameters, so each assert sees only its own call.
            string answer, errMsg;

            // SystemTools
            var password = server.Proxy(ContractMgrService.ROService.SystemTools.CoUserPasswordService.Create);
            // The login name lookup fails on the connection, and answer comes back as an empty
            // string.
            Assert.False(password.GetLoginName("U001", out answer, out errMsg));
            Assert.Equal("", answer);
            // the connection error is logged; the client gets the general message
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);

            // AdminTools
            var users = server.Proxy(ContractMgrService.ROService.AdminTools.UserAndRoleService.CoUserAndRoleService.Create);
            Assert.False(users.GetRoleList(out answer, out errMsg));
            // GetRoleList takes no input; its answer is not asserted, only the result and the
            // general message.
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);

            // Logic (ProjectTreeBL under the project tree service)
            var tree = server.Proxy(ContractMgrService.ROService.ProjectTreeService.CoProjectTreeService.Create);
            // Only a non-empty error is checked here, as in the Gantt and log calls.
            Assert.False(tree.GetAllTableData("项目编号", "项目表", out answer, out errMsg));
            Assert.Equal("", answer);
            Assert.NotEqual("", errMsg);

            // GanttService: the DAO's own error comes back in ErrMsg
            string plan, detail, assigned;
            var gantt = server.Proxy(ContractMgrService.ROService.GanttService.CoGanttService.Create);
            // This call has three data out values; only plan is checked for emptiness.
            Assert.False(gantt.GetGanttDS("NP001", out plan, out detail, out assigned, out errMsg));
            Assert.Equal("", plan);
            Assert.NotEqual("", errMsg);

            // OtherServer
            var other = server.Proxy(ContractMgrService.ROService.OtherServer.CoOtherService.Create);
            // SaveContractContent has two data out values; plan is reused for the second, which
            // must come back empty.
            Assert.False(other.SaveContractContent("C001", out answer, out plan, out errMsg));
            Assert.Equal("", plan);
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);

            // Remind (BusinessRemind over Logic/BusinessCooperation's BusinessRemin)
            var remind = server.Proxy(MinoLix.Remind.BusinessRemind.CoBusinessRemind.Create);
            // The save needs the database, so it answers false with the general message.
            Assert.False(remind.SaveBusinessRemindInfo(1001, "HT001", "U001", "U002,U003", "请尽快处理", out errMsg));
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);

            // Rem (EmpRemService over the employee business layer)
            var employees = server.Proxy(MinoLix.Rem.Employee.CoEmpRemService.Create);
            Assert.False(employees.GetEmpViewSchema(out answer, out errMsg));
            Assert.Equal("", answer);
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);

            // SystemTools' log service over MinoLix.BL's LogManager: the connection error itself comes back
            var log = server.Proxy(ContractMgrService.ROService.SystemTools.CoLogManagerRem.Create);
            Assert.False(log.GetLogSchema("登录日志", out answer, out errMsg));
            Assert.Equal("", answer);
            Assert.NotEqual("", errMsg);

            // TempDataStore
            var store = server.Proxy(ContractMgrService.ROService.TempDataStore.CoTempDataStoreService.Create);
            Assert.False(store.LoadDataSet("K1", out answer, out errMsg));
            Assert.Equal("", answer);
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);

            // Logic's GridColumnCaptionConfigServer under its service
            var captions = server.Proxy(Your.Namespaces.Goes.Here.CoGridColumnCaptionConfigService.Create);
            // Only a non-empty error is checked; answer is not asserted.
            Assert.False(captions.GetTableSchema("合同表", out answer, out errMsg));
            Assert.NotEqual("", errMsg);

            // ControlPosServer
            var positions = server.Proxy(ContractMgrService.ROService.ControlPosServer.CoControlPosService.Create);
            Assert.False(positions.DeleteControlPos(1001, out errMsg));
            // DeleteControlPos answers only an error text, here the general message.
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);

            // ImportDataServer
            var import = server.Proxy(ContractMgrService.ROService.ImportDataServer.CoImportHistoryDataService.Create);
            Assert.False(import.GetCiteBillInfo(1001, 1002, out answer, out errMsg));
            Assert.Equal("", answer);
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);

            // WorkSupplyNameSpace and ApplyBack: the DAO's own error comes back in errMsg
            var supply = server.Proxy(WorkSupplyNameSpace.CoWorkSupplyService.Create);
            // GetZrPerson's out order is errMsg first, then the data.
            Assert.False(supply.GetZrPerson(out errMsg, out answer));
            Assert.Equal("", answer);
            Assert.NotEqual("", errMsg);
            var applyBack = server.Proxy(MinoLix.ApplyBack.CoApplyBackService.Create);
            // Like GetZrPerson, this call only has to answer false with a non-empty error.
            Assert.False(applyBack.GetSelType("退回类型", "退回类型表", out answer, out errMsg));
            Assert.NotEqual("", errMsg);

            // Logic/Data's history versions
            var history = server.Proxy(ContractMgrService.ROService.Logic.Data.HistroyVerManger.CoHistroyVerMangerService.Create);
            // The history load answers an empty string, not null, in answer.
            Assert.False(history.Load(1001, "HT001", "Main", out answer, out errMsg));
            Assert.Equal("", answer);
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);
        }

        [Fact]
        public void TempDataStoreLoadsWhatSaveWroteUnderTheKey()
        {
            // made without its constructor, which opens the server's SQL Server connection; Save writes StoreKey and
            // DataSet into EMTempDataStore
            Type type = typeof(ContractMgrService.ROService.TempDataStore.CoTempDataStoreService).Assembly.GetType("ContractMgrService.ROService.TempDataStoreOper");
            // GetUninitializedObject creates TempDataStoreOper without running its constructor, so
            // the two DataAccessBase fields Load uses are set below by reflection: the in-memory
            // data access and an empty parameter list.
            object oper = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
            var data = new MinoLix.Tests.Fakes.InMemoryDataAccess();
            // One stored row under key K1; Load must find it by StoreKey and return its DataSet
            // text.
            data.Add("EMTempDataStore", "StoreKey", "DataSet", "CreateDate").Rows.Add("K1", "saved-k1", "2024-05-15");
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            typeof(ContractMgrService.ROService.Common.DataAccessBase).GetField("dataAccessIntf", flags).SetValue(oper, data);
            typeof(ContractMgrService.ROService.Common.DataAccessBase).GetField("paraList", flags).SetValue(oper, new MinoLix.DataBaseClient.EMParameterList());
            // After Invoke, Load's out parameters come back in the args array; args[1] holds the
            // loaded text, so it is checked for the stored value.
            object[] args = { "K1", null, null };
            Assert.True((bool)type.GetMethod("Load").Invoke(oper, args));
            Assert.Contains("saved-k1", (string)args[1]);
        }

        [Fact]
        public void TabSheetIdAndGnidOfAnInputControlAreAnsweredWhenNoTabPageHasItsId()
        {
            // the service's data access is the double: no tab page has the ID 7, the input control 7 sits on tab page 2
            var service = new ContractMgrService.ROService.Logic.Configuration.TabSheetConfigService();
            var data = new MinoLix.Tests.Fakes.InMemoryDataAccess();
            // The tab sheet table has columns but no rows, so ID 7 only matches the input control
            // table.
            data.Add("FormTabSheetUIControl", "ID", "EMGNID", "TabSheetID");
            data.Add("FormInputUIControl", "ID", "EMGNID", "EMDisplayTabSheetID").Rows.Add("7", "9001", "2");
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            typeof(ContractMgrService.ROService.Common.DataAccessBase).GetField("dataAccessIntf", flags)
                .SetValue(service.GetType().GetField("tabSheetConfig", flags).GetValue(service), data);
            string dataXml, errMsg;
            // errMsg is the assert's message, so a failing call shows the server's error.
            Assert.True(service.GetTabSheetIDAndGNID("7", out dataXml, out errMsg), errMsg);
            // The answer carries the input control's EMGNID and its display tab sheet ID.
            Assert.Contains("<EMGNID>9001</EMGNID>", dataXml);
            Assert.Contains("<EMDisplayTabSheetID>2</EMDisplayTabSheetID>", dataXml);
        }
    }
}
