public partial class WebPage_UserAndRoleManager_EditFiledAttributePage
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidDeatilGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidFunID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidOperationField;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidPostID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidSearchType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl MainDiv;
}
