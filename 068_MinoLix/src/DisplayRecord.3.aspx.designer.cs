public partial class AlviNo_OtherModule_BussinessCooperation_OtherCooperation_Hasten_DisplayRecord
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divButton;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidLanguage;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSourceID;
}
