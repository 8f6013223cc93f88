public partial class MessageInfo
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPromptInfo;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden close_tag;
}
