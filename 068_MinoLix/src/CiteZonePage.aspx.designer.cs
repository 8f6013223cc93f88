public partial class CiteZonePage
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl closeCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl container;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl importCmd;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden importFieldHidd;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdCiteData;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdClose;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl titleSpn;
}
