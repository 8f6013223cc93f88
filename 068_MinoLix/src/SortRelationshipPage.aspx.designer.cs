public partial class SortRelationshipPage
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_sortRelationConfig;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden funID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidMainPageRelationshipMode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidrelationOperator;
    protected global::System.Web.UI.WebControls.DropDownList sLstBoxRelationModelList;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
