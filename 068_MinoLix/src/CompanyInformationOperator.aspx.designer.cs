public partial class AlviNo_OtherModule_CompanyInformation_CompanyInformationOperator
{
    protected global::System.Web.UI.HtmlControls.HtmlButton save;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtAddress;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtBlankID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtCName;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtCPrincipal;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtCity;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtCountry;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtECName;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtEShortCName;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmail;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFax;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtPhone;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtPostalcode;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtProvince;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtShortCName;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTaxID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtUsedBlank;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtWebState;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtID;
}
