public partial class GroupResultContentPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSchemaID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFuncCode;
    protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtResultGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtResultCount;
}
