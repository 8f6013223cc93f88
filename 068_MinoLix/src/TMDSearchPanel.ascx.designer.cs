public partial class TMDSearchPanel
{
    protected global::System.Web.UI.WebControls.DropDownList searchFieldList;
}
