public partial class ChooseWorkFlowType
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl BtnStartFixWf;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl BtnStartFreeApp;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl BtnStartFreeMoot;
}
