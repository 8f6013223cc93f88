public partial class WebPage_ImportTemplate_ImportTemplate
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::WebPage_UserControls_WebEMGrid DraftBargainEmgPage1;
    protected global::EMSearchPanel EMSearchPanel1;
}
