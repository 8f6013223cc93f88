public partial class EMSoft_DataController_AcrossCollect_AcrossCollectOperator
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl countField;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTab1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTab2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl x_axis;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl y_axis;
}
