public partial class AlviNo_OtherModule_CompanyInformation_CompanyInformationDetail
{
    protected global::System.Web.UI.HtmlControls.HtmlInputButton Button3;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnSave;
    protected global::System.Web.UI.WebControls.FileUpload lulu;
}
