public partial class WebPage_DController_DC_DetailEMGrid
{
    protected global::WebPage_UserControls_WebEMGrid EM_DetailGrid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_button;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtKeyFieldName;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtLanguage;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserCode;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_contextMenu;
}
