using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractMgrService.ROService;
using MinoLix.BudgetControl;
using MinoLix.EMData;
using MinoLix.Tests.Group1;
using Mirono.DEO.Typed;
using Xunit;

namespace MinoLix.Tests.Budget
{
    /// <summary>
    /// Records saved as the web site saves them (DataVindicateSaverService over DataVindicateSaver and
    /// BusinessDataManager), with the tests' double standing in for SQL Server, the module's config in the
    /// server's data cache and budget control on: the expenses of a department (费用表) are controlled by
    /// its budget (预算表, 1000) and another expense of 800 is spent already.
    /// </summary>
    public class SaveTests : IDisposable
    {
        static readonly string[] Slots = { "SysModuleList", "EMSysModuleDetailConfig", "EMModuleDVConfigManageCenter", "EMUILanguage",
            "EMSysModuleListData", "EMCheckedCompagesFieldRepetitionConfig", "AllowBudget" };
        const string LocateMap = "<FieldMaps><FieldMap><ControlledModuleField>部门</ControlledModuleField><MCMasterModuleField>部门</MCMasterModuleField></FieldMap></FieldMaps>";
        const string TargetMap = "<FieldMaps><FieldMap><ControlledModuleField>部门</ControlledModuleField><MCTargetModuleField>部门</MCTargetModuleField></FieldMap></FieldMaps>";
        readonly Dictionary<string, object> old = new Dictionary<string, object>();
        readonly InMemoryDataAccess data = new InMemoryDataAccess();

        public SaveTests()
        {
            foreach (string slot in Slots) old[slot] = AppDomain.CurrentDomain.GetData(slot);
            SysModuleList module = new SysModuleList { FunctionID = 9001, FunctionName = "费用申请", DataTableName = "费用表",
                DataViewName = "费用表", KeyFieldName = "单号", InputMode = "单表模式" };
            AppDomain.CurrentDomain.SetData("SysModuleList", new EntitySet<SysModuleList>(new[] { module }));
            AppDomain.CurrentDomain.SetData("EMSysModuleDetailConfig", new EntitySet<EMSysModuleDetailConfig>(new EMSysModuleDetailConfig[0]));
            AppDomain.CurrentDomain.SetData("EMModuleDVConfigManageCenter", new EntitySet<EMModuleDVConfigManageCenter>(new EMModuleDVConfigManageCenter[0]));
            // the rules keep the prompt text of the first save for good: the same as RuleChainTests give
            EMUILanguage prompt = new EMUILanguage { ID = 1056, English = "System prompt:", Chinese = "系统提示：", FanTi = "系統提示：" };
            AppDomain.CurrentDomain.SetData("EMUILanguage", new EntitySet<EMUILanguage>(new[] { prompt }));
            AppDomain.CurrentDomain.SetData("EMSysModuleListData", null);
            AppDomain.CurrentDomain.SetData("EMCheckedCompagesFieldRepetitionConfig", null);
            AppDomain.CurrentDomain.SetData("AllowBudget", true);

            DataTable expenses = data.Add("费用表", "单号", "部门", "金额:Decimal");
            expenses.Columns["单号"].MaxLength = expenses.Columns["部门"].MaxLength = 20;
            expenses.PrimaryKey = new[] { expenses.Columns["单号"] };
            expenses.Rows.Add("FY001", "财务部", 100m);
            expenses.Rows.Add("FY002", "财务部", 800m);
            expenses.AcceptChanges();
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

            data.Add("EMCheckedCompagesFieldRepetitionConfig", "EMGNID", "CompagesFieldList");
            data.Add("EMModSavingValidationConfigView", "GNID:Int32");
            data.Add("EMModSavingCalcValidationView", "SponsorGNID:Int32");
            data.Add("SysModuleList", "功能编号:Int32", "保留记录版本:Boolean").Rows.Add(9001, false);
            data.Add("员工表", "员工编号", "姓名").Rows.Add("U001", "张三");
            data.Add("EMWordSaveFormatConfig", "GNID:Int32", "SourceField", "FormatType");
            InMemoryDataAccess.StandIn(data);
        }

        public void Dispose()
        {
            InMemoryDataAccess.StandIn(null);
            foreach (string slot in Slots) AppDomain.CurrentDomain.SetData(slot, old[slot]);
        }

        bool Save(decimal amount, out string errMsg)
        {
            string key;
            return new DataVindicateSaverService().UpdateDataAccordToXMLAndSaveHistoryData("Chinese", "U001", 9001, "FY001",
                "<NewDataSet><费用表><单号>FY001</单号><部门>财务部</部门><金额>" + amount + "</金额></费用表></NewDataSet>", "",
                EMDependDataBaseOperType.otModify, out key, out errMsg);
        }

        [Fact]
        public void EditWithinItsBudgetIsWrittenToItsTable()
        {
            // 150 fits the 200 left, as the record's own earlier 100 is not counted as spent
            string errMsg;
            Assert.True(Save(150m, out errMsg), errMsg);
            DataTable written = Assert.Single(data.Updates);
            Assert.Equal(new object[] { "FY001", "财务部", 150m }, written.Rows[0].ItemArray);
            Assert.Equal(DataRowState.Modified, written.Rows[0].RowState);
            // the record's earlier version goes to the module's log table in the same transaction
            Assert.Contains(data.Executed, sql => sql.Key.StartsWith("INSERT INTO LogRE9001"));
        }

        [Fact]
        public void EditOverItsBudgetIsRefusedWithTheAmountLeft()
        {
            string errMsg;
            Assert.False(Save(250m, out errMsg));
            Assert.StartsWith("金额值超出预算.可用余量为200.", errMsg);
            Assert.Contains("方案:部门费用预算", errMsg);
            Assert.Contains("部门:财务部", errMsg);
            Assert.Empty(data.Updates);
        }

        [Fact]
        public void BudgetStatisticsOfTheDepartmentShowWhatIsSpentAndLeft()
        {
            string dataXml, errMsg;
            Assert.True(new ContractMgrService.ROService.EMBudgetService.EMBudgetService().CalcStatFromMaster(1, "财务部", out dataXml, out errMsg), errMsg);
            DataRow stat = Assert.Single(MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataXml).Tables["BudgetStatInfo"].Rows.Cast<DataRow>());
            // the budget, what the department's expenses spent of it and what is left
            Assert.Equal("财务部,1000,900,100", string.Join(",", stat.ItemArray));
        }
    }
}
