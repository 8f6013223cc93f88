public partial class AlviNo_OtherModule_RelatedRecord_ModuleSelectionPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;
}
