using MinoLix.ExtendButton;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.Permissions
{
    /// <summary>
    /// Whether an extend button may run on a record: the judge of the XML condition type (XMLExec).
    /// </summary>
    public class ExtendButtonJudgeTests
    {
        [Fact]
        public void AButtonWithoutConditionsRunsOnAnExistingRecord()
        {
            InMemoryDataAccess.UseLocalConnectionString();
            var data = new InMemoryDataAccess();
            data.On("SysModuleList", InMemoryDataAccess.Table("数据表名称,关键字段名称", new object[] { "合同表", "合同ID" }));
            data.Add("合同表", "合同ID").Rows.Add("C1");

            XMLExec judge = InMemoryDataAccess.Attach(new XMLExec(), data);

            Assert.True(judge.Judge(new ExtendButtonExecParam { Emgnid = 104, SourceID = "C1", ConditionXml = "<root></root>" }));
        }
    }
}
