/*
 * Drives the workflow engine's business classes against hand-built tables instead of a database.
 * Step and approval-record DataSets feed a RuntimeWorkFlow whose node list and DSApp field are set
 * by reflection. The step editor and two DALs are attached to an InMemoryDataAccess that answers
 * queries and records executed commands. The record DAO is assembled from uninitialized objects
 * and given an adapter that captures the rows it would write. Facts that construct a DAO call
 * InMemoryDataAccess.UseLocalConnectionString before creating it.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using MinoLix.Biz.WorkFlow;
using MinoLix.DA;
using MinoLix.DataModel.WorkFlow;
using MinoLix.DA.ROService.WFAppbtnConfigServer;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.Workflow
{
    /// <summary>
    /// A fixed flow 开始 → 会签(2) → 审批(3, tied to 2, runs only unless all of 2 agreed) → 审批(4) → 结束(5),
    /// stepped through its approval records as the runtime workflow reads them.
    /// </summary>
    public class WorkFlowEngineTests
    {
        /// <summary>
        /// Builds the fixed five-step flow described above; every row except step 3 carries -1 as
        /// its sync node, and step 3 carries 2 with the AllNodsIsAgree condition.
        /// </summary>
        static DataSet Steps()
        {
            var ds = new DataSet();
            var t = ds.Tables.Add("流程步骤表");
            t.Columns.Add("流程步骤编号", typeof(int));
            // Row values are positional: the step number, then these seven text columns in this
            // order, then the four int columns.
            foreach (var c in new[] { "审批方式", "节点类别", "节点名称", "审批岗位编号", "审批岗位名称", "内部流程步骤", "审批阶段" })
                t.Columns.Add(c);
            foreach (var c in new[] { "同步节点编号", "执行条件", "是否可插入前置节点", "是否可插入后续节点" })
                t.Columns.Add(c, typeof(int));
            // added out of order: the list sorts the nodes by step number
            t.Rows.Add(3, "审批", "中间节点", "法务审批", "P3", "法务", "", "", 2, (int)EnumNodeExeCondition.AllNodsIsAgree, 0, 0);
            t.Rows.Add(1, "", "开始节点", "开始", "", "", "", "", -1, 0, 0, 0);
            // The countersign step lists two posts and their names comma-separated in matching
            // order, so it has two approvers.
            t.Rows.Add(2, "会签", "中间节点", "部门会签", "P1,P2", "财务,采购", "", "", -1, 0, 0, 0);
            t.Rows.Add(4, "审批", "中间节点", "总经理审批", "P4", "总经理", "", "", -1, 0, 0, 0);
            t.Rows.Add(5, "", "结束节点", "结束", "", "", "", "", -1, 0, 0, 0);
            return ds;
        }

        /// <summary>
        /// Each record row gives, in order, the step number, step state, submit purpose, approver
        /// ID and result.
        /// </summary>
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

        /// <summary>
        /// The node list gets a copy of the records while DSApp keeps the original DataSet, so
        /// changes through one are not seen in the other.
        /// </summary>
        static RuntimeWorkFlow Runtime(DataSet records)
        {
            // the runtime flow as its constructors leave it, without the database they read
            var wf = (RuntimeWorkFlow)FormatterServices.GetUninitializedObject(typeof(RuntimeWorkFlow));
            wf.WfNodelist = new WorkFlowNodeList(Steps(), records.Copy());
            // The field is looked up on AbsRuntimeWorkFlow, the type that declares it, not on the
            // derived RuntimeWorkFlow.
            typeof(AbsRuntimeWorkFlow).GetField("DSApp", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wf, records);
            return wf;
        }

        [Fact]
        public void FlowStepsFromStartToEndAndSkipsTheTiedStepWhenAllAgree()
        {
            // Both countersigners of step 2 are still pending, so step 2 is active while the first
            // node of the sorted list is the start row.
            var started = Runtime(Records(
                new object[] { 2, "待处理", "会签", "E1", "" },
                new object[] { 2, "待处理", "会签", "E2", "" }));
            Assert.Equal("开始", started.WfNodelist.FirstNode.NodeName);
            Assert.Equal(2, started.ActiveNode.WorkFlowNodeID);

            var agreed = Runtime(Records(
                new object[] { 2, "完成", "会签", "E1", "同意" },
                new object[] { 2, "完成", "会签", "E2", "同意" }));
            // Index 1 is step 2 because the list is sorted, and both results are agree, so tied
            // step 3 is skipped and step 4 follows.
            var next = agreed.GetActiveNextNode(agreed.WfNodelist[1]);
            Assert.Equal(4, next.WorkFlowNodeID);

            var approved = Runtime(Records(
                new object[] { 2, "完成", "会签", "E1", "同意" },
                new object[] { 2, "完成", "会签", "E2", "同意" },
                new object[] { 4, "完成", "审批", "E4", "同意" }));
            // Step 4's record is complete, so the end node follows, and the node at index 3 takes
            // its approver from that record.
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
            // One disagreement means not all of step 2 agreed, so tied step 3 is returned.
            Assert.Equal(3, wf.GetActiveNextNode(wf.WfNodelist[1]).WorkFlowNodeID);
        }

        [Fact]
        public void ApprovalNodeTakesTheStateOfItsOpenRecord()
        {
            // The open record of step 4 is in the edit-suspended state and makes step 4 the active
            // node.
            var wf = Runtime(Records(
                new object[] { 2, "完成", "会签", "E1", "同意" },
                new object[] { 4, "修改挂起", "审批", "E4", "" }));
            Assert.Equal("完成", wf.WfNodelist[1].RunState);
            Assert.Equal("修改挂起", wf.WfNodelist[3].RunState);
            Assert.Equal(4, wf.ActiveNode.WorkFlowNodeID);
            // Approval nodes take the diamond shape and the start node the rounded rectangle.
            Assert.Equal(FlowNodeShapeType.Diamond, wf.WfNodelist[3].FlowNodeShape);
            Assert.Equal(FlowNodeShapeType.RoundedRectangle, wf.WfNodelist[0].FlowNodeShape);
        }

        /// <summary>
        /// Each step row is flow ID, step number, approval type, posts and sync node; the end row
        /// is numbered steps.Length + 2, so four middle steps numbered 2–5 put the end at 6.
        /// </summary>
        static WorkFlowCon Editor(params object[][] steps)
        {
            // the step table as the editor stores it: 开始 and 结束 rows with no approval type and sync 0
            InMemoryDataAccess.UseLocalConnectionString();
            var data = new InMemoryDataAccess();
            var t = data.Add("流程步骤表", "流程编号", "流程步骤编号:Int32", "审批方式", "审批岗位编号", "同步节点编号:Int32");
            t.Rows.Add("WF1", 1, null, null, 0);
            foreach (var r in steps) t.Rows.Add(r);
            t.Rows.Add("WF1", steps.Length + 2, null, null, 0);
            var con = new WorkFlowCon();
            // The editor's non-public DB field is read by reflection and its data access
            // redirected to the in-memory tables.
            InMemoryDataAccess.Attach((DAOBase)typeof(WorkFlowCon).GetField("DB", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(con), data);
            return con;
        }

        [Fact]
        public void SyncNodeChecksAcceptAValidFlowAndRefuseAnotherPost()
        {
            string errMsg;
            // Step 4 is tied to step 2 and uses step 2's post P1, and a plain approval follows, so
            // both checks pass.
            var valid = Editor(new object[] { "WF1", 2, "审批", "P1", null }, new object[] { "WF1", 3, "会签", "P2,P3", null },
                new object[] { "WF1", 4, "审批", "P1", 2 }, new object[] { "WF1", 5, "审批", "P4", null });
            Assert.True(valid.judgeSynNode("WF1", out errMsg), errMsg);
            Assert.True(valid.judgeSyn("WF1", out errMsg), errMsg);

            // Here tied step 4 names post P9 rather than step 2's P1, which judgeSyn refuses.
            var otherPost = Editor(new object[] { "WF1", 2, "审批", "P1", null }, new object[] { "WF1", 3, "会签", "P2,P3", null },
                new object[] { "WF1", 4, "审批", "P9", 2 });
            Assert.False(otherPost.judgeSyn("WF1", out errMsg));
            // A countersign step after the tied step makes judgeSynNode refuse the flow.
            var countersignAfter = Editor(new object[] { "WF1", 2, "审批", "P1", null }, new object[] { "WF1", 3, "会签", "P2,P3", null },
                new object[] { "WF1", 4, "审批", "P1", 2 }, new object[] { "WF1", 5, "会签", "P4,P5", null });
            Assert.False(countersignAfter.judgeSynNode("WF1", out errMsg));
        }

        [Fact]
        public void InstanceEndTimeIsItsOwnColumn()
        {
            // EndApproveTime reads the 终审时间 column, and CopyToDataRow writes it back there while
            // leaving the submit time unchanged.
            var t = new DataTable("流程实例表");
            t.Columns.Add("提交时间", typeof(DateTime));
            t.Columns.Add("终审时间", typeof(DateTime));
            var row = t.Rows.Add(new DateTime(2024, 3, 1), new DateTime(2024, 3, 5));
            var instance = new WorkFlowInstance(row);
            Assert.Equal(new DateTime(2024, 3, 5), instance.EndApproveTime);

            instance.EndApproveTime = new DateTime(2024, 3, 9);
            instance.CopyToDataRow(row);
            Assert.Equal(new DateTime(2024, 3, 1), row["提交时间"]);
            Assert.Equal(new DateTime(2024, 3, 9), row["终审时间"]);
        }

        [Fact]
        public void ProcedureWithoutParametersRunsWhenTheFlowEnds()
        {
            // a procedure configured for the flow's end with an empty parameter list is called, without parameters
            InMemoryDataAccess.UseLocalConnectionString();
            // Queries mentioning the config table are answered with one row naming the procedure
            // and an empty parameter list.
            var data = new InMemoryDataAccess().On("EMModuleExecProcedureConfig",
                InMemoryDataAccess.Table("ProcedureName,ParameterFieldList", new object[] { "EMCloseContract", "" }));
            var dal = InMemoryDataAccess.Attach(new AfterWorkFlowExecProDAL(), data);
            Assert.True(dal.ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum.WFFinished, 7, "K1"));
            // Exactly one command runs, keyed by the procedure's name.
            Assert.Equal("EMCloseContract", Assert.Single(data.Executed).Key);
        }

        [Fact]
        public void ChangingOneUsersApprovalButtonsUpdatesOnlyThatUsersRowOfTheFunction()
        {
            InMemoryDataAccess.UseLocalConnectionString();
            var data = new InMemoryDataAccess();
            var dal = InMemoryDataAccess.Attach(new WFAppBtnConfigDal(), data);
            // Function 7 and user u1 get one update whose WHERE clause limits it to that function
            // and user.
            dal.modifyWFAppBtnInfo(7, true, false, "u1");
            Assert.EndsWith(" WHERE GNID=@GNID and UserID=@UserID", Assert.Single(data.Executed).Key);
        }

        /// <summary>Takes the rows the record DAO's update hands its adapter.</summary>
        class RowsWritten : System.Data.Common.DbDataAdapter
        {
            /// <summary>
            /// Stays null until the DAO calls Update.
            /// </summary>
            public DataRow[] Rows;

            /// <summary>
            /// Captures the rows instead of writing them, and returns their count so every row
            /// reports as updated.
            /// </summary>
            protected override int Update(DataRow[] dataRows, System.Data.Common.DataTableMapping tableMapping)
            {
                Rows = dataRows;
                return dataRows.Length;
            }
        }

        [Fact]
        public void ApprovalWithAnEditLimitKeepsTheApprovalHoursAndStoresTheEditHours()
        {
            // the stored record of a step with 48 approval hours; the approver asks for a change within 24 hours, which
            // the runtime flow hands the record DAO as the edit deadline and edit hours
            var stored = new DataSet();
            DataTable t = stored.Tables.Add("审批记录表");
            t.Columns.Add("编号");
            t.Columns.Add("审批工时", typeof(int));
            t.Columns.Add("修改工时", typeof(int));
            t.Columns.Add("修改时限", typeof(DateTime));
            t.Columns.Add("审批附件文件名");
            t.Columns.Add("审批附件", typeof(byte[]));
            t.Rows.Add("R1", 48, null, null, "a.doc", new byte[] { 1 });
            // Accepting changes leaves the row unchanged, so the later edits to the record are the
            // only changes it carries.
            t.AcceptChanges();
            // Any query containing this text is answered with the stored DataSet.
            var data = new InMemoryDataAccess().On("from 审批记录表", stored);

            var table = (MinoLix.DA.WorkFlow.GeneralTableDAO)FormatterServices.GetUninitializedObject(typeof(MinoLix.DA.WorkFlow.GeneralTableDAO));
            InMemoryDataAccess.Attach(table, data).ParamList = new MinoLix.DataBaseClient.EMParameterList();
            var written = new RowsWritten();
            // The schema is a row-less clone of the record table, and the update adapter is
            // swapped for the capturing one.
            typeof(MinoLix.DA.WorkFlow.GeneralTableDAO).GetField("_TableSchema", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(table, t.Clone());
            typeof(MinoLix.DA.WorkFlow.GeneralTableDAO).GetField("UpdateAdapter").SetValue(table, written);
            var records = (MinoLix.DA.WorkFlow.ApproveRecordDAO)FormatterServices.GetUninitializedObject(typeof(MinoLix.DA.WorkFlow.ApproveRecordDAO));
            // The record DAO delegates to the table DAO through this non-public field.
            typeof(MinoLix.DA.WorkFlow.ApproveRecordDAO).GetField("dao", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(records, table);

            var ar = new ApproveRecord(t.Rows[0]);
            ar.EditDeadline = new DateTime(2024, 3, 2);
            ar.EditTimeLimit = 24;
            // The update hands the adapter exactly one row, which keeps the 48 approval hours and
            // gains the 24 edit hours and the deadline.
            Assert.True(records.UpdateAppMoot(ar));

            DataRow row = Assert.Single(written.Rows);
            Assert.Equal(48, row["审批工时"]);
            Assert.Equal(24, row["修改工时"]);
            Assert.Equal(new DateTime(2024, 3, 2), row["修改时限"]);
        }
    }
}
