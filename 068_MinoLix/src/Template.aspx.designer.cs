public partial class WebPage_FormatBookmark_Template
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden WordTemplateName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden btnSelDep;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden btnSelFun;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden btnUpload;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden btnUpload0;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidEditAssociateJson;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidEditBookMarkJson;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidEidtBookTemplateID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidLanguage;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidModifyType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidTempGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddGNID;
    protected global::System.Web.UI.WebControls.TextBox lblAbandon;
    protected global::System.Web.UI.WebControls.TextBox lblClose;
    protected global::System.Web.UI.WebControls.TextBox lblConRel;
    protected global::System.Web.UI.WebControls.TextBox lblCopy;
    protected global::System.Web.UI.WebControls.TextBox lblCreateDate;
    protected global::System.Web.UI.WebControls.TextBox lblDep;
    protected global::System.Web.UI.WebControls.TextBox lblFunId;
    protected global::System.Web.UI.WebControls.TextBox lblPublic;
    protected global::System.Web.UI.WebControls.TextBox lblSave;
    protected global::System.Web.UI.WebControls.TextBox lblTName;
    protected global::System.Web.UI.WebControls.TextBox lblUseFor;
    protected global::System.Web.UI.WebControls.TextBox lblUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox pubFlag;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden register;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden remarks;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtAppID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtDeptCodeList;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGNID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtcurrentUserID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
