namespace FastReportDesign
{
    using System.Data;
    using MinoLix.EMFastReportDataLib.BLL;
    using MinoLix.EMFastReportDataLib.DAL;

    /// <summary>
    /// 选择多分支工作流: as ChangeFixedWF, over the function's valid multi-branch workflows; the template
    /// list it opens shows the step chooser.
    /// </summary>
    public class Frm_SelectWorkFlow : ChangeFixedWF
    {
        public Frm_SelectWorkFlow()
            : base(EMReportType.ReportType.BranchWorkFlow, "选择多分支工作流")
        {
        }

        protected override DataSet GetWorkFlows()
        {
            return new ReportService_WorkFlowDataSet().GetBranchWorkFlowByFuncId(this.FunID);
        }
    }
}
