public partial class WebPage_WorkFlow_ExpressMind
{
    protected global::System.Web.UI.HtmlControls.HtmlInputButton btnOK;
}
