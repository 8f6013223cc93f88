public partial class EMSoft_OtherModule_Office_SaveToDataBase
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
