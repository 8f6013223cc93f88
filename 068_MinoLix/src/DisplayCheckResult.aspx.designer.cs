public partial class EMSoft_OtherModule_BussinessCooperation_OtherCooperation_Check_DisplayRecord
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divButton;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_function_;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSourceID;
}
