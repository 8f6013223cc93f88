using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using MinoLix.Biz.WorkFlow;
using MinoLix.DataModel.WorkFlow;
using Xunit;

namespace MinoLix.Tests.Group2
{
    /// <summary>
    /// A fixed flow 开始 → 会签(2) → 审批(3, tied to 2, runs only unless all of 2 agreed) → 审批(4) → 结束(5),
    /// stepped through its approval records as the runtime workflow reads them.
    /// </summary>
    public class WorkFlowEngineTests
    {
        static DataSet Steps()
        {
            var ds = new DataSet();
            var t = ds.Tables.Add("流程步骤表");
            t.Columns.Add("流程步骤编号", typeof(int));
            foreach (var c in new[] { "审批方式", "节点类别", "节点名称", "审批岗位编号", "审批岗位名称", "内部流程步骤", "审批阶段" })
                t.Columns.Add(c);
            foreach (var c in new[] { "同步节点编号", "执行条件", "是否可插入前置节点", "是否可插入后续节点" })
                t.Columns.Add(c, typeof(int));
            // added out of order: the list sorts the nodes by step number
            t.Rows.Add(3, "审批", "中间节点", "法务审批", "P3", "法务", "", "", 2, (int)EnumNodeExeCondition.AllNodsIsAgree, 0, 0);
            t.Rows.Add(1, "", "开始节点", "开始", "", "", "", "", -1, 0, 0, 0);
            t.Rows.Add(2, "会签", "中间节点", "部门会签", "P1,P2", "财务,采购", "", "", -1, 0, 0, 0);
            t.Rows.Add(4, "审批", "中间节点", "总经理审批", "P4", "总经理", "", "", -1, 0, 0, 0);
            t.Rows.Add(5, "", "结束节点", "结束", "", "", "", "", -1, 0, 0, 0);
            return ds;
        }

        static DataSet Records(params object[][] rows)
        {
            var ds = new DataSet();
            var t = ds.Tables.Add("审批记录表");
            t.Columns.Add("流程步骤编号", typeof(int));
            foreach (var c in new[] { "流程步骤状态", "提交目的", "审批人编号", "审批结果" })
                t.Columns.Add(c);
            foreach (var r in rows) t.Rows.Add(r);
            return ds;
        }

        static RuntimeWorkFlow Runtime(DataSet records)
        {
            // the runtime flow as its constructors leave it, without the database they read
            var wf = (RuntimeWorkFlow)FormatterServices.GetUninitializedObject(typeof(RuntimeWorkFlow));
            wf.WfNodelist = new WorkFlowNodeList(Steps(), records.Copy());
            typeof(AbsRuntimeWorkFlow).GetField("DSApp", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wf, records);
            return wf;
        }

        [Fact]
        public void FlowStepsFromStartToEndAndSkipsTheTiedStepWhenAllAgree()
        {
            var started = Runtime(Records(
                new object[] { 2, "待处理", "会签", "E1", "" },
                new object[] { 2, "待处理", "会签", "E2", "" }));
            Assert.Equal("开始", started.WfNodelist.FirstNode.NodeName);
            Assert.Equal(2, started.ActiveNode.WorkFlowNodeID);

            var agreed = Runtime(Records(
                new object[] { 2, "完成", "会签", "E1", "同意" },
                new object[] { 2, "完成", "会签", "E2", "同意" }));
            var next = agreed.GetActiveNextNode(agreed.WfNodelist[1]);
            Assert.Equal(4, next.WorkFlowNodeID);

            var approved = Runtime(Records(
                new object[] { 2, "完成", "会签", "E1", "同意" },
                new object[] { 2, "完成", "会签", "E2", "同意" },
                new object[] { 4, "完成", "审批", "E4", "同意" }));
            var last = approved.GetActiveNextNode(next);
            Assert.Equal("结束节点", last.NodeType);
            Assert.Equal("E4", approved.WfNodelist[3].ApproverID);
        }

        [Fact]
        public void TiedStepRunsWhenOneCountersignerDisagrees()
        {
            var wf = Runtime(Records(
                new object[] { 2, "完成", "会签", "E1", "同意" },
                new object[] { 2, "完成", "会签", "E2", "不同意" }));
            Assert.Equal(3, wf.GetActiveNextNode(wf.WfNodelist[1]).WorkFlowNodeID);
        }

        [Fact]
        public void ApprovalNodeTakesTheStateOfItsOpenRecord()
        {
            var wf = Runtime(Records(
                new object[] { 2, "完成", "会签", "E1", "同意" },
                new object[] { 4, "修改挂起", "审批", "E4", "" }));
            Assert.Equal("完成", wf.WfNodelist[1].RunState);
            Assert.Equal("修改挂起", wf.WfNodelist[3].RunState);
            Assert.Equal(4, wf.ActiveNode.WorkFlowNodeID);
            Assert.Equal(FlowNodeShapeType.Diamond, wf.WfNodelist[3].FlowNodeShape);
            Assert.Equal(FlowNodeShapeType.RoundedRectangle, wf.WfNodelist[0].FlowNodeShape);
        }
    }
}
