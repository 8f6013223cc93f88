public partial class AboutSoftPage
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Soft;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Title;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_email;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_phone;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_www;
}
