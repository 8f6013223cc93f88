public partial class EMSoft_OtherModule_Office_OfficePageForSign
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFieldVal;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtImageField;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtTableName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtIsZrr;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSecSign;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidIsZsr;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SignList;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cmdAddData;
}
