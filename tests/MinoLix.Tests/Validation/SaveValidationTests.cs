/*
 * Tests two save validators against InMemoryDataAccess, which answers queries by table name.
 * ValidationContractBLL_3810 gets one master row (supplier, category, direction) and a fake
 * holding a two-level category tree, licence settings for category B only, and the supplier's
 * uploaded files. ModSavingValidator is built for GNID 5 with one configuration row, and its
 * private dao field is reached by reflection so the fake answers it.
 */
using System.Data;
using System.Reflection;
using ContractMgrService.ModSavingValidation;
using MinoLix.EMValidation;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.Validation
{
    public class SaveValidationTests
    {
        /// <summary>
        /// The master row's columns are 供应商编号, 客户编号, 分类编号 and 收付方向; 客户编号 is always empty here.
        /// </summary>
        static IBeforeSaveValidateLib Validator(InMemoryDataAccess db, string direction, string supplier, string category)
        {
            IBeforeSaveValidateLib v = new ValidationContractBLL_3810();
            v.dataAccess = db;
            v.MasterData = InMemoryDataAccess.Table("供应商编号,客户编号,分类编号,收付方向", new object[] { supplier, "", category, direction });
            return v;
        }

        static InMemoryDataAccess Db(params string[] uploaded)
        {
            var files = InMemoryDataAccess.Table("供应商编号,资质文件类别");
            // Every uploaded licence type is filed under supplier S1, the supplier the validator
            // checks.
            foreach (var u in uploaded) files.Tables[0].Rows.Add("S1", u);
            // category C has no settings of its own; its parent B requires L1 and L2
            return new InMemoryDataAccess()
                .On("合同分类表", InMemoryDataAccess.Table("分类编号,上级分类编号", new object[] { "B", "-1" }, new object[] { "C", "B" }))
                .On("资质审查设置表", p => (string)InMemoryDataAccess.Param(p, "@合同类别") == "B"
                    ? InMemoryDataAccess.Table("合同类别,所需资质文件明细", new object[] { "B", "L1,L2" })
                    : new DataSet())
                .On("资质文件信息表", files);
        }

        [Theory]
        [InlineData(new[] { "L1", "L2" }, true)]
        [InlineData(new[] { "L2" }, false)]
        [InlineData(new string[0], false)]
        public void SupplierMustHoldEveryLicenceTheNearestConfiguredCategoryNames(string[] uploaded, bool pass)
        {
            string msg;
            // Traced: L1 and L2 uploaded pass; L2 alone lacks L1 and fails; none uploaded fails; a
            // pass leaves the message "".
            Assert.Equal(pass, Validator(Db(uploaded), "付款", "S1", "C").ExecuteValidate(out msg));
            Assert.Equal(pass ? "" : "当前供应商缺少本合同类别必须上传的资质文件", msg);
        }

        [Theory]
        [InlineData("收款", "", "", true, "")]
        [InlineData("付款", "", "C", false, "供应商编号为空")]
        [InlineData("付款", "S1", "", false, "合同类别为空")]
        public void IncomingContractsPassAndMissingIdsFail(string direction, string supplier, string category, bool pass, string expected)
        {
            // Built with no uploads, so any pass here cannot come from licence files.
            var db = Db();
            string msg;
            Assert.Equal(pass, Validator(db, direction, supplier, category).ExecuteValidate(out msg));
            Assert.Equal(expected, msg);
            // Queried stays empty: an incoming (收款) contract passes, and a missing supplier or
            // category fails, before any table is read.
            Assert.Empty(db.Queried);
        }

        /// <summary>A module save validator (BusinessDataManager.BeforeSavingValidator) whose one rule for GNID 5 looks up 供应商表 by the row's 供应商编号.</summary>
        static ModSavingValidator ModuleValidator(int mode)
        {
            InMemoryDataAccess.UseLocalConnectionString();
            var db = new InMemoryDataAccess();
            // Mode is typed Int32, all other columns are strings; GNID "5" matches the 5 given to
            // the constructor.
            db.Add("EMModSavingValidationConfigView", "GNID", "Mode:Int32", "SearchMap", "ConstraintMap", "ConstraintTableName", "ConstraintCondition", "ConstraintFunName")
                .Rows.Add("5", mode, "", "<Map><FieldMap><TargetField>供应商编号</TargetField><SponsorField>供应商编号</SponsorField></FieldMap></Map>",
                    "供应商表", "", "供应商");
            // built as for a module without detail tables
            var v = new ModSavingValidator(5, InMemoryDataAccess.Table("合同编号", new object[] { "C1" }));
            // GetField returns null if the private field is not named "dao", and GetValue then
            // throws, so the field name must stay in step with ModSavingValidator.
            InMemoryDataAccess.Attach((MinoLix.DA.DAOBase)typeof(ModSavingValidator).GetField("dao", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(v), db);
            return v;
        }

        [Fact]
        public void ModuleRuleWhoseMappedFieldTheDataLacksStopsTheSave()
        {
            // a master-mode rule; the master row has no 供应商编号
            var v = ModuleValidator(0);
            // Execute returns false and ErrorMessage names both the missing mapped field and the
            // constraint table.
            Assert.False(v.Execute());
            Assert.Equal("数据中没有字段供应商编号，无法验证供应商表", v.ErrorMessage);
        }

        [Fact]
        public void DetailRuleOfAModuleWithoutDetailsPasses()
        {
            // Mode 1 is a detail rule; with no detail tables passed in, Execute returns true.
            Assert.True(ModuleValidator(1).Execute());
        }
    }
}
