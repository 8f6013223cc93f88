public partial class Contract_Main_Main
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_userName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Link_we;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_loadTitle;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl emnav;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtAppID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtClassStyle;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtdate;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtExecMode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFunTabNum;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGNID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtLanguage;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtOpenFunMode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtOpenType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtPageName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtSourceID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtSysAppID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtTreeMode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserCode;
}
