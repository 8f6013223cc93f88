public partial class EMSoft_OtherModule_OutPutReport_OutPutReportOperator
{
}
