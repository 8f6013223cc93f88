public partial class EMSoft_OtherModule_Office_ReadDoc
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
