public partial class AlviNo_OtherModule_ExchangeRate_editPage
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnOK;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkchecked;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidID;
    protected global::System.Web.UI.HtmlControls.HtmlSelect selCategory;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtCalendar;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtRate;
}
