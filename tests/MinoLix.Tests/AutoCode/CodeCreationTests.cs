/*
 * Checks the contract-number generators against an in-memory data access that returns canned
 * DataSets for queries containing given text and keeps each write in Executed. Each test builds
 * one row, runs a generator variant on it, and asserts what was written back into the row and
 * which statements ran. The last test reaches the internal generator by reflection to check the
 * next-serial rule on its own.
 */
using System;
using System.Data;
using System.Linq;
using MinoLix.AutoCodeCreator;
using MinoLix.DataBaseClient;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.AutoCode
{
    public class CodeCreationTests
    {
        /// <summary>
        /// One row whose owner is the given employee; the number and serial start empty so the
        /// generator fills them.
        /// </summary>
        static DataSet Change(string owner)
        {
            return InMemoryDataAccess.Table("责任人,变更后合同编号,流水号", new object[] { owner, "", "" });
        }

        /// <summary>
        /// Employee E1 resolves to department D01 with code HT, the number prefix; any other
        /// employee gets an empty DataSet.
        /// </summary>
        static InMemoryDataAccess Db()
        {
            return new InMemoryDataAccess()
                .On("FROM 员工表", p => (string)InMemoryDataAccess.Param(p, "@员工编号") == "E1"
                    ? InMemoryDataAccess.Table("员工编号,部门编号", new object[] { "E1", "D01" }) : new DataSet())
                .On("FROM 部门表", InMemoryDataAccess.Table("部门编号,部门代码", new object[] { "D01", "HT" }));
        }

        [Fact]
        public void NewNumberTakesTheSmallestFreeSerialOfDraftsAndChanges()
        {
            // Serials 1, 2, 3, 4 and 6 are taken across drafts and changes, so 5 is the smallest
            // free one.
            var db = Db()
                .On("合同草案视图", InMemoryDataAccess.Table("流水号", new object[] { "1" }, new object[] { "2" }, new object[] { "4" }))
                .On("合同变更细节视图", InMemoryDataAccess.Table("流水号", new object[] { "3" }, new object[] { "6" }));
            var ds = Change("E1");

            new EMCreatorAutoCode_3812().CreatAutoCode(ds, "变更后合同编号", 3812, "", db);

            Assert.Equal("HT-" + DateTime.Now.Year + "-005", ds.Tables[0].Rows[0]["变更后合同编号"]);
            Assert.Equal("5", ds.Tables[0].Rows[0]["流水号"]);
            // Picking a new number writes nothing to the database.
            Assert.Empty(db.Executed);
        }

        [Fact]
        public void RejectedDraftNumberIsReusedAndTheOldRecordVoided()
        {
            // A rejected draft with number HT-2026-004 and serial 4.
            var db = Db().On("from 合同草案表", InMemoryDataAccess.Table("合同编号,流水号", new object[] { "HT-2026-004", "4" }));
            var ds = Change("E1");

            new EMCreatorAutoCode_3810().CreatAutoCode(ds, "变更后合同编号", 3810, "", db);

            // The reused number is copied from the record, so it keeps that year rather than the
            // current one.
            Assert.Equal("HT-2026-004", ds.Tables[0].Rows[0]["变更后合同编号"]);
            Assert.Equal("4", ds.Tables[0].Rows[0]["流水号"]);
            var voided = db.Executed.First(e => e.Key.StartsWith("update 合同草案表"));
            // The old draft's number is rewritten as the reused number followed by the void
            // marker.
            Assert.StartsWith("HT-2026-004_作废_", (string)InMemoryDataAccess.Param(voided.Value, "@合同编号"));
            Assert.Contains(db.Executed, e => e.Key.StartsWith("update 审批记录表"));
            Assert.Contains(db.Executed, e => e.Key.StartsWith("update 流程实例表"));
        }

        [Fact]
        public void NumberOfARecordNotInTheRejectedStateIsNotReused()
        {
            // the lookups answer as SQL Server would: both records are still under approval, so a query that asks for
            // the rejected state finds neither of them
            Func<string, Func<EMParameterList, DataSet>> underApproval = column => p =>
                new string[] { null, "审批中" }.Contains(InMemoryDataAccess.Param(p, "@审批状态") as string)
                    ? InMemoryDataAccess.Table(column + ",流水号", new object[] { "HT-2026-004", "4" }) : new DataSet();
            var db = Db().On("from 合同草案表", underApproval("合同编号")).On("from 合同变更细节表", underApproval("变更后合同编号"));
            var ds = Change("E1");

            new EMCreatorAutoCode_3810().CreatAutoCode(ds, "变更后合同编号", 3810, "", db);

            // Nothing is reused and no serial views are registered here, so the new number starts
            // at 001.
            Assert.Equal("HT-" + DateTime.Now.Year + "-001", ds.Tables[0].Rows[0]["变更后合同编号"]);
            Assert.Empty(db.Executed);
        }

        [Fact]
        public void MissingDataOrDepartmentStopsTheNumber()
        {
            var empty = new DataSet();
            empty.Tables.Add();
            // A table without rows is rejected; Assert.Throws needs the exact type Exception, not
            // a subclass.
            Assert.Throws<Exception>(() => new EMCreatorAutoCode_303().CreatAutoCode(empty, "合同编号", 303, "", Db()));
            // E9 matches no employee, so the department lookup comes back empty.
            var unknown = InMemoryDataAccess.Table("责任人,合同编号,流水号", new object[] { "E9", "", "" });
            var ex = Assert.Throws<Exception>(() => new EMCreatorAutoCode_303().CreatAutoCode(unknown, "合同编号", 303, "", Db()));
            Assert.Contains("部门编号为空", ex.Message);
        }

        [Fact]
        public void NumberAfterTheLargestSerialIsNotOneStillInUse()
        {
            // drafts 1, 2 and 3 this year, of which 2 was not approved: 1 and 3 stay in use, and the views answer
            // as SQL Server would (3 in all, 1 not approved); there are no changes
            var db = new InMemoryDataAccess()
                .On("count(*) from 合同草案视图 where 经手部门编号", InMemoryDataAccess.Table("n", new object[] { "3" }))
                .On("count(*) from 合同草案视图 where 部门编号", InMemoryDataAccess.Table("n", new object[] { "1" }))
                .On("select 流水号 from 合同草案视图", InMemoryDataAccess.Table("流水号", new object[] { "1" }, new object[] { "3" }))
                .On("合同变更细节视图", new DataSet());
            Type generator = typeof(EMCreatorAutoCode_3812).Assembly.GetType("MinoLix.EvvaFen.ContractCode.Generator");
            object g = Activator.CreateInstance(generator, db);
            // Single picks the one overload whose fifth parameter is out, and throws if there is
            // not exactly one.
            var createNewId = generator.GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Single(m => m.Name == "CreateNewId" && m.GetParameters()[4].IsOut);
            object[] args = { "D01", "HT", "-", 3, null };

            // Serial 3 is the largest in use, so the next is 4; the out argument receives it as an
            // int.
            Assert.Equal("HT-" + DateTime.Now.Year + "-004", createNewId.Invoke(g, args));
            Assert.Equal(4, args[4]);
        }
    }
}
