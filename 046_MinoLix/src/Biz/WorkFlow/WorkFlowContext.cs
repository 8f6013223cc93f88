/*
 * Loads everything about one document's approval for a function id and source id: the module info,
 * the approve records, the workflow instance and, for '固定工作流', the template and its step nodes.
 * Callers change the WorkFlowInstance and AppRecordCollection objects in memory. Commit then syncs
 * the instance from the last approve record and writes the objects back into the cached
 * DataTables, appending, overwriting or deleting rows. It persists the approve records first and
 * the instance only if that succeeds. The DataTables are the shared state between loading and
 * saving, so Refresh replaces both caches.
 */
namespace MinoLix.Biz.WorkFlow
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using MinoLix.DA;
    using MinoLix.DA.WorkFlow;
    using MinoLix.DataModel.WorkFlow;

    /// <summary>
    /// 工作流上下文
    /// </summary>
    public class WorkFlowContext
    {
        /// <summary>
        /// 工作流实例数据
        /// </summary>
        private DataTable dt_wfInstance;

        /// <summary>
        /// 审批记录数据
        /// </summary>
        private DataTable dt_AppRecords;

        /// <summary>
        /// 工作流模板
        /// </summary>
        private WorkFlowTemplate m_WorkFlowTemplate;

        /// <summary>
        /// 审批记录数据访问
        /// </summary>
        private ApproveRecordDAO appRecDAO = new ApproveRecordDAO();

        /// <summary>
        /// 工作流实例数据访问
        /// </summary>
        private WorkFlowInstanceDAO wfInstanceDAO = new WorkFlowInstanceDAO();

        /// <summary>
        /// 流程节点集
        /// </summary>
        private List<WorkFlowNodeTemplate> m_WFNodeTplList = new List<WorkFlowNodeTemplate>();

        /// <summary>
        /// 功能编号
        /// </summary>
        private int m_gnid;

        /// <summary>
        /// 来源编号
        /// </summary>
        private string m_sourceID;

        /// <summary>
        /// 工作流模板
        /// </summary>
        public WorkFlowTemplate WorkFlowTemplate
        {
            // Null on a new context unless the first approve record's flow type is '固定工作流'.
            get { return this.m_WorkFlowTemplate; }
        }

        /// <summary>
        /// 工作流实例
        /// </summary>
        public WorkFlowInstance WorkFlowInstance;

        /// <summary>
        /// 审批记录
        /// </summary>
        public ApproveRecordCollection AppRecordCollection;

        /// <summary>
        /// 流程类型
        /// </summary>
        public string WorkFlowType;

        /// <summary>
        /// 功能信息
        /// </summary>
        public SysModuleInfo Module;

        /// <summary>
        /// Stays empty until a fixed workflow's step rows are loaded; GetWFNodeTpl and
        /// syncWFInstance search it by WorkFlowNodeID.
        /// </summary>
        public List<WorkFlowNodeTemplate> WFNodeTplList
        {
            get { return this.m_WFNodeTplList; }
        }

        /// <summary>
        /// 初始化工作流上下文
        /// </summary>
        /// <param name="gnid">功能编号</param>
        /// <param name="sourceID">来源编号</param>
        public WorkFlowContext(int gnid, string sourceID)
        {
            this.m_gnid = gnid;
            this.m_sourceID = sourceID;
            // Loading is eager, so construction throws for an unknown function id or a missing
            // fixed-workflow template.
            this.Refresh();
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void Refresh()
        {
            ////view.GN_SysModule 刷新
            this.Module = new ModuleListDAO().GetSysModuleForWF(this.m_gnid);
            // A null module means the function id has no workflow configuration, and the context
            // is not built.
            if (this.Module == null)
            {
                throw new System.Exception("无效的功能编号:{0}".EMFormat(this.m_gnid));
            }

            ////EM_ApproveRecords 刷新
            var condition = new Dictionary<string, object>
            {
                {"功能编号", this.m_gnid},
                {"来源编号", this.m_sourceID}
            };
            // Records are filtered by function id and source id. The raw table is kept so
            // GetLatestAppRecData can later compare it with the edited collection.
            this.dt_AppRecords = this.appRecDAO.FindApproveRecordsDT(condition);
            this.AppRecordCollection = new ApproveRecordCollection(this.dt_AppRecords);
            if (this.AppRecordCollection.Count > 0)
            {
                // The first record decides the flow type for the whole context; with no records,
                // WorkFlowType is not assigned here.
                this.WorkFlowType = this.AppRecordCollection[0].FlowType;
            }

            // Both initialisers read AppRecordCollection, and the template one also reads
            // WorkFlowType, so they run after those are set.
            this.initWFInstance();
            this.initWorkFlowTemplate();
        }

        /// <summary>
        /// 初始化流程模板
        /// </summary>
        private void initWorkFlowTemplate()
        {
            // Free workflows load no template, leaving the node list empty.
            if (this.AppRecordCollection.Count > 0 && this.WorkFlowType == "固定工作流")
            {
                string wfTemplateID = this.AppRecordCollection[0].WorkFlowTemplateID;
                // Templates are read from '工作流程表' by 流程编号, and the steps from '流程步骤表' with the
                // same key; only the first matching template is kept.
                var wfTemplates = new GeneralTableDAO("工作流程表").GetRecords<WorkFlowTemplate>(new Dictionary<string, object> { { "流程编号", wfTemplateID } });
                if (wfTemplates.Count == 0)
                {
                    throw new System.Exception("不存在工作流程:{0}".EMFormat(wfTemplateID));
                }

                this.m_WorkFlowTemplate = wfTemplates[0];

                ////步骤节点信息
                this.m_WFNodeTplList = new GeneralTableDAO("流程步骤表").GetRecords<WorkFlowNodeTemplate>(
                                                   new Dictionary<string, object> { { "流程编号", wfTemplateID } });
            }
        }

        /// <summary>
        /// 初始化流程实例
        /// </summary>
        private void initWFInstance()
        {
            if (this.AppRecordCollection.Count > 0)
            {
                // The instance id also comes from the first record. A blank id or no matching row
                // leaves WorkFlowInstance unassigned, which Commit rejects.
                string wfInstanceID = this.AppRecordCollection[0].WFInstanceID;
                if (!wfInstanceID.EMIsNullOrEmpty())
                {
                    this.dt_wfInstance = this.wfInstanceDAO.GetWorkFlowInstanceDT(wfInstanceID);

                    if (this.dt_wfInstance != null && this.dt_wfInstance.Rows.Count > 0)
                    {
                        this.WorkFlowInstance = new WorkFlowInstance(this.dt_wfInstance.Rows[0]);
                    }
                }
            }
        }

        /// <summary>
        /// 获取最新的工作流实例数据
        /// </summary>
        /// <returns>工作流实例数据</returns>
        public DataTable GetLatestWFInstanceData()
        {
            //// 找出当前流程实例
            var rows = this.dt_wfInstance.Select("流程实例编号='{0}'".EMFormat(this.WorkFlowInstance.WorkFlowInstanceID));
            DataRow wfinstanceRow;
            // The cached row is matched by instance id. If absent a row is appended; otherwise the
            // existing row is overwritten from the object, so the table carries the object's
            // current values.
            if (rows.Length == 0)
            //// 如果没找到则追加一条
            {
                wfinstanceRow = this.dt_wfInstance.NewRow();
                this.WorkFlowInstance.CopyToDataRow(wfinstanceRow);
                this.dt_wfInstance.Rows.Add(wfinstanceRow);
            }
            else
            {
                wfinstanceRow = rows[0];
                this.WorkFlowInstance.CopyToDataRow(wfinstanceRow);
            }

            //// 如果没有审批记录，清除这个工作流实例
            if (this.AppRecordCollection.Count == 0)
            {
                // Clear removes rows outright instead of marking them Deleted, so with no approve
                // records an empty table is returned.
                this.dt_wfInstance.Clear();
            }

            return this.dt_wfInstance;
        }

        /// <summary>
        /// 获取最新的审批记录数据
        /// </summary>
        /// <returns>审批记录数据</returns>
        public DataTable GetLatestAppRecData()
        {
            //// 过滤、新建、追加审批记录
            foreach (var appRec in this.AppRecordCollection)
            {
                // Each in-memory record is matched to its cached row by 编号: new records are
                // appended and existing rows are overwritten.
                var rows = this.dt_AppRecords.Select("编号='{0}'".EMFormat(appRec.ID));
                DataRow appRecRow;
                if (rows.Length == 0)
                {
                    appRecRow = this.dt_AppRecords.NewRow();
                    appRec.CopyToDataRow(appRecRow);
                    this.dt_AppRecords.Rows.Add(appRecRow);
                }
                else
                {
                    appRecRow = rows[0];
                    appRec.CopyToDataRow(appRecRow);
                }
            }

            //// 剔除不存在的审批记录
            {
                // An empty filter makes Select return every row, so with no records all cached
                // rows are deleted. Otherwise only rows whose 编号 is not in the collection's IDs
                // are deleted.
                string where = string.Empty;
                //// 如果没有审批记录，清除审批记录
                if (this.AppRecordCollection.Count > 0)
                {
                    where = "编号 not in ({0})".EMFormat(this.AppRecordCollection.EMToString(",", ar => ar.ID));
                }

                foreach (var row in this.dt_AppRecords.Select(where))
                {
                    // Rows already in the table from the load are marked Deleted for the later
                    // update rather than removed from it.
                    row.Delete();
                }

                return this.dt_AppRecords;
            }
        }

        /// <summary>
        /// 提交来自该上下文的更改记录
        /// </summary>
        /// <returns>提交结果，成功返回true</returns>
        public bool Commit()
        {
            // Commit needs an instance with an id, because syncWFInstance and
            // GetLatestWFInstanceData both write into it.
            if (this.WorkFlowInstance == null || this.WorkFlowInstance.WorkFlowInstanceID.EMIsNullOrEmpty())
            {
                throw new MinoLix.Common.EmException.EmCustomException("流程实例无效，无法提交数据！");
            }

            bool result = true;

            //// 根据审批记录同步工作流数据
            this.syncWFInstance();

            //// 持久化
            result = this.appRecDAO.UpdateApproveRecords(this.GetLatestAppRecData());
            // Instance data is written only after the approve records save successfully.
            // syncWFInstance ran first, so the instance row carries the latest node and approvers.
            result = result ? this.wfInstanceDAO.UpdateWFInstance(this.GetLatestWFInstanceData()) : false;

            return result;
        }

        /// <summary>
        /// 将工作流实例数据与审批记录同步
        /// </summary>
        private void syncWFInstance()
        {
            // Only the last approve record drives the sync; with none, the instance is left
            // unchanged.
            ApproveRecord lastAppRec = this.AppRecordCollection.LastApproveRecord();
            if (lastAppRec == null)
            {
                return;
            }

            // The current node is updated for every flow type, but node name, approvers and run
            // state are updated only for non-free workflows.
            this.WorkFlowInstance.CurrentNodeID = lastAppRec.FlowNodeID;

            //// 自由流程表不需要同步步骤节点
            if (this.WorkFlowType == "自由工作流")
            {
                return;
            }

            // The node name is copied only when a step template matches; otherwise the previous
            // name stays.
            var WFNodeTpls = this.WFNodeTplList.Where(nodeTpl => nodeTpl.WorkFlowNodeID == lastAppRec.FlowNodeID).ToList();
            if (WFNodeTpls.Count > 0)
            {
                this.WorkFlowInstance.CurrentNodeName = WFNodeTpls[0].NodeName;
            }

            var lastAppRecGroup = this.AppRecordCollection.LastAppRecGroup();
            if (lastAppRecGroup != null)
            {
                // The approver ids and names of the last record group become comma-joined lists.
                this.WorkFlowInstance.CurrentApproverIDList = lastAppRecGroup.Select(ar => ar.ApproverID).EMToString(",");
                this.WorkFlowInstance.CurrentApproverNameList = lastAppRecGroup.Select(ar => ar.ApproverName).EMToString(",");
            }

            if (lastAppRec.IsFinishedApprove)
            {
                // A last record flagged IsFinishedApprove marks the instance as ended.
                this.WorkFlowInstance.RunState = "结束";
            }
        }

        /// <summary>
        /// 获取当前审批记录对应的工作流节点模板
        /// </summary>
        /// <param name="ar">当前审批记录</param>
        /// <returns>当前审批记录对应的工作流节点模板</returns>
        public WorkFlowNodeTemplate GetWFNodeTpl(ApproveRecord ar)
        {
            // Returns null when there are no step templates (as for a free workflow) or no record;
            // otherwise it returns the first template whose node id matches.
            if (this.WFNodeTplList == null || this.WFNodeTplList.Count == 0 || ar == null)
            {
                return null;
            }

            var WFNodeTpls = this.WFNodeTplList.Where(wfNodeTpl => wfNodeTpl.WorkFlowNodeID == ar.FlowNodeID).ToList();
            if (WFNodeTpls.Count == 0)
            {
                return null;
            }

            return WFNodeTpls[0];
        }

        /// <summary>
        /// 获取最后一条审批记录的关联提交人
        /// </summary>
        /// <param name="ar">审批记录</param>
        /// <returns>关联提交人的审批记录</returns>
        public ApproveRecord GetSubmitProxyAppRec(ApproveRecord ar)
        {
            // Only an agreed approval, with purpose '审批' and result '同意', can have a delegated
            // submitter.
            if (ar == null || ar.SubmitPurpose != "审批" || ar.AppResult != "同意")
            {
                return null;
            }

            var lastWFNodeTpl = this.GetWFNodeTpl(ar);
            // A DelegateSubmitNodeID of 0 means the step names no delegate node.
            if (lastWFNodeTpl == null || lastWFNodeTpl.DelegateSubmitNodeID == 0)
            {
                return null;
            }

            // The first record in collection order at the delegate node is returned, which is not
            // necessarily the latest one.
            var lastAppRecs = this.AppRecordCollection.Where(tmpar => tmpar.FlowNodeID == lastWFNodeTpl.DelegateSubmitNodeID).ToList();
            if (lastAppRecs.Count == 0)
            {
                return null;
            }

            return lastAppRecs[0];
        }
    }
}
