public partial class AlviNo_OtherModule_OutPutReport_ReportForm
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
