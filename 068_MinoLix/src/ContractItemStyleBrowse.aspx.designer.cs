public partial class ContractItemStyleBrowse
{
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdpreview;
}
