namespace MinoLix.EMFastReportDataLib.BLL
{
    public class EMReportType
    {
        /// <summary>
        /// 报表类型
        /// </summary>
        public enum ReportType
        {
            /// <summary>
            /// 主控
            /// </summary>
            MainControl = 0,
            /// <summary>
            /// 单据
            /// </summary>
            SingleRecord = 1,
            /// <summary>
            /// 自由流程
            /// </summary>
            FreeWorkFlowRecord = 2,
            /// <summary>
            /// 固定流程
            /// </summary>
            FixedWorkFlow = 3,
            /// <summary>
            /// 分支流程
            /// </summary>
            BranchWorkFlow = 4,
            // The names the report design centre (051) gives its types, numbered from the next free value.
            /// <summary>
            /// 网格页面报表
            /// </summary>
            GridData = 5,
            /// <summary>
            /// 单据报表
            /// </summary>
            InstBill = 6,
            /// <summary>
            /// 自由流报表
            /// </summary>
            FreeFlow = 7,
            /// <summary>
            /// 未指定
            /// </summary>
            None = 8,
            /// <summary>
            /// 固定流报表
            /// </summary>
            Workflow = 9,
            /// <summary>
            /// 多分支工作流报表
            /// </summary>
            MultiBranceWorkflow = 10,
        }
    }
}
