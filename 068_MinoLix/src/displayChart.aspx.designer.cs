public partial class MinoLix_displayChart
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Button1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden GUIDHidd;
    protected global::System.Web.UI.HtmlControls.HtmlSelect chartType;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlSelect XAxis;
    protected global::System.Web.UI.HtmlControls.HtmlSelect YAxis;
}
