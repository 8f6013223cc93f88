namespace MinoLix.EMFastReportDataLib.BLL
{
    /// <summary>
    /// Holds only the nested ReportType enum. Each member has an explicit value, so reordering
    /// members does not change their integers.
    /// </summary>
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
            /// <summary>
            /// 未指定 (the report design centre's template list before a type is chosen; the next free number)
            /// </summary>
            None = 5,
        }
    }
}
