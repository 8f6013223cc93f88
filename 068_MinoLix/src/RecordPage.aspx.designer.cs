public partial class AlviNo_OtherModule_RelatedRecord_RecordPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidLanguage;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtAppID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSourceID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidHasRow;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DelRecord;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl AddRecord;
}
