namespace FastReportDesign
{
    using System.Data;
    using MinoLix.EMFastReportDataLib.DAL;
    using FastReportDesign.DAL.ReportSave;

    /// <summary>
    /// 涉及步骤: the steps of the multi-branch workflow in a checked list, the template's chosen ones
    /// checked. 确定 stores the checked steps as the template's node lists (comma separated), from
    /// which the branch report builds one column group per step. A step's 活动编号 is what the branch
    /// report matches in the approval records (审批记录表.活动编号).
    /// </summary>
    public class Frm_BranchWorkFlowStep : CheckedRowsDialog
    {
        private string workFlowId;
        private string templateId;

        public Frm_BranchWorkFlowStep(string workFlowId, string workFlowName, string templateId)
            : base("涉及步骤", "工作流：" + workFlowName, "活动编号", "节点名称")
        {
            this.workFlowId = workFlowId;
            this.templateId = templateId;
        }

        protected override DataTable LoadRows()
        {
            return new ReportService_WorkFlowDataSet().GetWorkFlowByKeyValue(this.workFlowId).Tables[0];
        }

        protected override string LoadChosenIds()
        {
            DataTable config = new ReportTemplateOperatorData().GetReportTemplateConfig(this.templateId).Tables[0];
            return config.Rows.Count > 0 ? config.Rows[0]["工作流节点编号列表"].ToString() : string.Empty;
        }

        protected override void Save(string ids, string names)
        {
            new EMReportTemplate().UpdataWFReportNodeConfig(this.templateId, ids, names);
        }
    }
}
