public partial class BaseDataSortPage
{
    protected global::System.Web.UI.WebControls.GridView ListView2;
}
