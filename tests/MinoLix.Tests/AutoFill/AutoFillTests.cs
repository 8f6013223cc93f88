/*
 * Tests the fixed-size StackADT that the between-module auto-fill uses, and
 * AutoFillDataBetweenModules.FillData run against the InMemoryDataAccess fake. The stack tests
 * keep two parallel stacks, one for GNIDs and one for key field names. They check
 * last-in-first-out order, and that popping or peeking an empty stack, or pushing past capacity,
 * throws IndexOutOfRangeException. The FillData tests get their filler from Filler, which skips
 * the constructor and sets private fields by reflection, then check which queries and statements
 * reached the fake.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using MinoLix.DataBaseClient;
using BetweenModulesAutoFillData;
using EMBetweenModelAutoFillDataDataOjectStackADT;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.AutoFill
{
    public class AutoFillTests
    {
        [Fact]
        public void FillStackKeepsTheLevelsInOrder()
        {
            // the fill pushes one frame per level (GNID, record index, key field) and reads the top back
            var gnids = new StackADT(3);
            // Pushed and popped in step with gnids, so both stacks always have the same depth and
            // each level's GNID and key field sit at the same height.
            var keys = new StackADT(3);
            Assert.True(gnids.isEmpty());
            gnids.push(101); keys.push("编号");
            gnids.push(202); keys.push("细节编号");
            Assert.Equal(202, int.Parse(gnids.getCurrentStackObj().ToString()));
            Assert.Equal("细节编号", keys.getCurrentStackObj());
            Assert.Equal(202, gnids.pop());
            keys.pop();
            Assert.Equal(101, gnids.getCurrentStackObj());
            Assert.Equal("编号", keys.getCurrentStackObj());
            gnids.pop();
            Assert.True(gnids.isEmpty());
        }

        [Fact]
        public void FillStackFailsPastItsBounds()
        {
            // A capacity of 1 means a second push throws rather than growing the stack.
            Assert.Throws<IndexOutOfRangeException>(() => new StackADT(1).pop());
            Assert.Throws<IndexOutOfRangeException>(() => new StackADT(1).getCurrentStackObj());
            var stack = new StackADT(1);
            stack.push("a");
            Assert.Throws<IndexOutOfRangeException>(() => stack.push("b"));
        }

        // Built without its constructor, which would read DBConfig.xml through EMDataAccessCreator's
        // once-per-domain static initializer; the data access is the fake.
        static AutoFillDataBetweenModules Filler(InMemoryDataAccess db)
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // DAO is built uninitialised too, so its parameter list and data access must be set by
            // hand before FillData can query through it.
            var filler = (AutoFillDataBetweenModules)FormatterServices.GetUninitializedObject(typeof(AutoFillDataBetweenModules));
            typeof(AutoFillDataBetweenModules).GetField("MasterTableKeyValue", flags).SetValue(filler, "<root></root>");
            var dao = (MinoLix.EMDataAccessBase.EMDataAccessBase)FormatterServices.GetUninitializedObject(typeof(MinoLix.EMDataAccessBase.EMDataAccessBase));
            dao.ParamList = new EMParameterList();
            dao.dataAccess = db;
            typeof(AutoFillDataBetweenModules).GetField("DAO", flags).SetValue(filler, dao);
            return filler;
        }

        [Fact]
        public void MissingSourceRecordFillsNothing()
        {
            var db = new InMemoryDataAccess()
                .On("SysModuleList", InMemoryDataAccess.Table("功能编号,数据视图名称,关键字段名称", new object[] { "5", "合同视图", "合同编号" }))
                .On("合同视图", InMemoryDataAccess.Table("合同编号,合同名称"));
            // The view is given column names but no rows, so the key lookup finds nothing and
            // FillData still returns true.
            Assert.True(Filler(db).FillData("<root><GNID>5</GNID><KeyFieldVal>HT-1</KeyFieldVal></root>"));
            // the source record is looked up in the module's view by its key field, and nothing is written
            Assert.Contains(db.Queried, q => q.Key.Contains("合同视图") && q.Key.Contains("合同编号=@KeyVal"));
            Assert.Empty(db.Executed);
        }

        [Fact]
        public void UnknownModuleIsAnError()
        {
            var db = new InMemoryDataAccess().On("SysModuleList", InMemoryDataAccess.Table("功能编号,数据视图名称,关键字段名称"));
            // Assert.Throws matches the exact type, so this passes only if FillData throws a plain
            // Exception, not a subclass, when SysModuleList has no row for GNID 9.
            Assert.Throws<Exception>(() => Filler(db).FillData("<root><GNID>9</GNID><KeyFieldVal>X</KeyFieldVal></root>"));
        }
    }
}
