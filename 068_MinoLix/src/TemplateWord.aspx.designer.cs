public partial class WebPage_ImportTemplate_TemplateWord
{
    protected global::DevExpress.Web.ASPxMenu ASPxMenu1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl templateTitle;
    protected global::System.Web.UI.WebControls.Button selBtn;
    protected global::System.Web.UI.WebControls.TextBox tmpName;
    protected global::DevExpress.Web.ASPxGridView grid;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
