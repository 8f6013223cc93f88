using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ContractMgrService.ROService;
using ContractMgrService.ROService.Common;
using MinoLix.Common;
using MinoLix.BudgetControl;
using MinoLix.EMData;
using MinoLix.Tests.Fakes;
using Mirono.DEO.Typed;
using Xunit;

namespace MinoLix.Tests.Budget
{
    /// <summary>
    /// A record saved as the web site saves it (DataVindicateSaverService over DataVindicateSaver and
    /// BusinessDataManager) and the budget that controls it: the module's config in the server's data cache, budget
    /// control on, and the expenses of a department (费用表) controlled by its budget (预算表, 1000). The tests' double
    /// answers through the members that hold a data access (the saver's, the budget statistics' DAO). The steps that
    /// make their own data access ask SQL Server, which is not here, and each test ends at the first of them: the load
    /// of the stored record, the budget controller's DAO, BudgetControlHelper's DAO. The write (DataSetPrimitives) and
    /// the refusal over budget (BudgetController.Validate) come after these and are not reached.
    /// </summary>
    public class SaveTests : IDisposable
    {
        static readonly string[] Slots = { "SysModuleList", "EMSysModuleDetailConfig", "EMUILanguage", "AllowBudget" };
        const string LocateMap = "<FieldMaps><FieldMap><ControlledModuleField>部门</ControlledModuleField><MCMasterModuleField>部门</MCMasterModuleField></FieldMap></FieldMaps>";
        const string TargetMap = "<FieldMaps><FieldMap><ControlledModuleField>部门</ControlledModuleField><MCTargetModuleField>部门</MCTargetModuleField></FieldMap></FieldMaps>";
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        // no SQL Server answers here: the server's connection (DataAccessCreator's, read from DBConfig.xml) and the
        // DAOs' (SysConfig) give up after a second, as RunningServer's does
        const string NoServer = "Data Source=127.0.0.1;Initial Catalog=CM;Connect Timeout=1";
        static readonly FieldInfo ServerConnection = typeof(DataAccessCreator).GetField("connectionString", BindingFlags.Static | BindingFlags.NonPublic);
        readonly Dictionary<string, object> old = new Dictionary<string, object>();
        readonly object oldServerConnection = ServerConnection.GetValue(null);
        readonly string oldConnection = SysConfig.DbConnectionStr;
        readonly InMemoryDataAccess data = new InMemoryDataAccess();

        public SaveTests()
        {
            ServerConnection.SetValue(null, NoServer);
            SysConfig.DbConnectionStr = NoServer;
            foreach (string slot in Slots) old[slot] = AppDomain.CurrentDomain.GetData(slot);
            SysModuleList module = new SysModuleList { FunctionID = 9001, FunctionName = "费用申请", DataTableName = "费用表",
                DataViewName = "费用表", KeyFieldName = "单号", InputMode = "单表模式" };
            AppDomain.CurrentDomain.SetData("SysModuleList", new EntitySet<SysModuleList>(new[] { module }));
            AppDomain.CurrentDomain.SetData("EMSysModuleDetailConfig", new EntitySet<EMSysModuleDetailConfig>(new EMSysModuleDetailConfig[0]));
            // the rules keep the prompt text of the first save for good: the same as RuleChainTests give
            EMUILanguage prompt = new EMUILanguage { ID = 1056, English = "System prompt:", Chinese = "系统提示：", FanTi = "系統提示：" };
            AppDomain.CurrentDomain.SetData("EMUILanguage", new EntitySet<EMUILanguage>(new[] { prompt }));
            AppDomain.CurrentDomain.SetData("AllowBudget", true);

            data.Add("费用表", "单号", "部门", "金额:Decimal");
            data.Add("预算表", "部门", "预算金额:Decimal").Rows.Add("财务部", 1000m);
            data.Add("EMBudgetcfgView", "schemaid:Int32", "schematitle", "goalfield", "mcmastermodulename", "mctargetmodulename",
                "mcmasterkeyfieldname", "budgetspentfieldcaption", "budgetavailablefieldcaption", "mcmasterviewname", "mcmasterfilter",
                "mcmode:Int32", "mcmastergnid:Int32", "mctargetgnid:Int32", "targetfieldmap", "statdisplayfields")
                .Rows.Add(1, "部门费用预算", "预算金额", "部门预算", "部门预算", "部门", null, null, "预算表", null,
                    (int)BCMasterControlMode.SingleTable, 9000, 9000, null, null);
            data.Add("EMBudgetcfgdetailView", "schemaid:Int32", "controlledgnid:Int32", "controlmode:Int32", "mcmode:Int32", "mcmastergnid:Int32",
                "mctargetgnid:Int32", "triggercondition", "modulelocatemap", "targetfieldmap", "targetfieldlist", "mcmasterviewname",
                "mcmasterfilter", "controlledviewname", "filtercondition", "goalfield", "controlledmodulekeyfield")
                .Rows.Add(1, 9001, (int)EnumControlMode.Strong, (int)BCMasterControlMode.SingleTable, 9000, 9000, null, LocateMap, TargetMap,
                    "部门", "预算表", null, "费用表", null, "金额", "单号");
        }

        public void Dispose()
        {
            ServerConnection.SetValue(null, oldServerConnection);
            SysConfig.DbConnectionStr = oldConnection;
            foreach (string slot in Slots) AppDomain.CurrentDomain.SetData(slot, old[slot]);
        }

        static string Posted(decimal amount)
        {
            return "<NewDataSet><费用表><单号>FY001</单号><部门>财务部</部门><金额>" + amount + "</金额></费用表></NewDataSet>";
        }

        static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, Private).GetValue(owner);
        }

        [Fact]
        public void EditIsSavedUpToTheQueryOfTheStoredRecord()
        {
            // the saver reads the posted record with its data access, the double; the manager loads the stored one
            // with the server's own (DataSetPrimitives), which gets no SQL Server: the client is told the general error
            // (the SqlException, Snix_Connect, is only logged), and the manager the saver kept has no stored record
            DataVindicateSaverService service = new DataVindicateSaverService();
            object saver = Field(service, "dataVindicateSaver");
            typeof(DataAccessBase).GetField("dataAccessIntf", Private).SetValue(saver, data);
            string key, errMsg;
            Assert.False(service.UpdateDataAccordToXMLAndSaveHistoryData("Chinese", "U001", 9001, "FY001", Posted(150m), "",
                EMDependDataBaseOperType.otModify, out key, out errMsg));
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);
            object manager = Field(saver, "dm");
            Assert.Equal(150m, ((BusinessData)manager.GetType().GetProperty("ModuleDataSet").GetValue(manager))["金额"]);
            Assert.Null(((BusinessData)Field(manager, "dsFromDB")).MainDataSet);
        }

        [Fact]
        public void PostedDetailRowsAreReadBehindTheXmlDeclaration()
        {
            // the detail XML starts with a declaration, as DataSetCollectionSerializer.ToDetailTableXml writes it
            data.On("FROM 费用明细", InMemoryDataAccess.Table("金额"));
            BusinessData posted = new BusinessData(9001);
            posted.FillDetailDataSets("<?xml version='1.0' encoding='utf-8'?>\r\n<root><费用明细><Row><金额>5</金额></Row></费用明细></root>", data);
            Assert.Equal("5", posted.DetailDataSets["费用明细"].Tables[0].Rows[0]["金额"]);
        }

        [Fact]
        public void BudgetCheckOfTheSaveStopsAtTheQueryOfTheModulesBudgetConfigs()
        {
            // the manager's budget check, the step after its load of the stored record, on an edit posted and read with
            // the double: the budget controller reads the module's configs with a DAO of its own, which gets no SQL Server
            BusinessData posted = new BusinessData(9001);
            posted.FillMainDataSet(Posted(250m), "费用表", data);
            Type type = typeof(BusinessData).Assembly.GetType("ContractMgrService.ROService.BusinessDataManager");
            object manager = Activator.CreateInstance(type);
            type.GetProperty("ModuleDataSet").SetValue(manager, posted);
            type.GetProperty("DataOperateMode").SetValue(manager, EMDependDataBaseOperType.otModify);
            Exception e = Assert.Throws<TargetInvocationException>(() => type.GetMethod("BudgetChecked", Private).Invoke(manager, null));
            Assert.StartsWith("Snix_Connect", e.InnerException.Message);
        }

        [Fact]
        public void BudgetStatisticsOfTheDepartmentStopAtTheQueryOfItsExpenses()
        {
            // the statistics' DAO is the double: it gives the schema's configs and the department's budget; the
            // expenses under it are queried by BudgetControlHelper with a DAO of its own, which gets no SQL Server
            var service = new ContractMgrService.ROService.EMBudgetService.EMBudgetService();
            object statistics = Field(Field(service, "bl"), "budgetStatistics");
            InMemoryDataAccess.Attach((BudgetControllerDAO)Field(statistics, "dao"), data);
            string dataXml, errMsg;
            Assert.False(service.CalcStatFromMaster(1, "财务部", out dataXml, out errMsg));
            Assert.StartsWith("Snix_Connect", errMsg);
            Assert.Equal(new[] { "EMBudgetcfgView", "EMBudgetcfgdetailView", "预算表" }, data.Queried.Select(q => q.Key.Split(' ')[3]));
        }

        [Fact]
        public void AfterTheSaveRelatedRowsAreUpdatedOnlyWhereTheAppendConditionHolds()
        {
            // the module's after-modify config (read by a DAO of its own from SQL Server, so given here): the saved
            // department's contracts that are not closed get their amount reset
            EMExecAfterModify after = (EMExecAfterModify)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(EMExecAfterModify));
            after.GetType().GetField("dao", Private).SetValue(after, InMemoryDataAccess.Attach(new EmExecAfterMofiyDAO(), data));
            after.GetType().GetField("execConfigDS", Private).SetValue(after, InMemoryDataAccess.Table(
                "MainFieldName,AssTableName,AssociateFieldName,AssociateAppendConditionConfig,ModifyFieldValueConfig",
                new object[] { "部门", "合同表", "部门", "<Condition><XMLCondition><XFieldName>合同状态</XFieldName><XLeftParenthesis></XLeftParenthesis>"
                    + "<XOperator>notEqual</XOperator><XConditionValue>关闭</XConditionValue><XRightParenthesis></XRightParenthesis>"
                    + "<XLinkLogic></XLinkLogic></XMLCondition></Condition>",
                    "<NewDataSet><T><fieldName>金额</fieldName><fieldValue>0</fieldValue></T></NewDataSet>" }));
            after.BizDataSet = InMemoryDataAccess.Table("单号,部门", new object[] { "FY001", "财务部" });
            after.ExecAfterModify();
            var update = Assert.Single(data.Executed);
            Assert.Contains("合同状态!=@合同状态0", update.Key);
            Assert.Equal("关闭", InMemoryDataAccess.Param(update.Value, "@合同状态0"));
        }
    }
}
