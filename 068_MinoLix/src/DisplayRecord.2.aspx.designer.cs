public partial class AlviNo_OtherModule_BussinessCooperation_OtherCooperation_TransferRead_DisplayRecord
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden TransferLanguage;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divButton;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSourceID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidcurrentuser;
}
