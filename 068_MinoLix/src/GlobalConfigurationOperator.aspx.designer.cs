public partial class AlviNo_OtherModule_GlobalConfiguration_GlobalConfigurationOperator
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.CheckBox chbAutoprincipal;
    protected global::System.Web.UI.WebControls.CheckBox chbRecordPageAccessLog;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl TrPrintPost;
}
