public partial class ToDoListPage
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl RemindCntDiv;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddenPageSize;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
