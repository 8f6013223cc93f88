public partial class WebPage_DController_DataVinditionDetailGrid
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtKeyVal;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtLanguage;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtKeyFieldName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtOperatorType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_contextMenu;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_button;
    protected global::DevExpress.Web.ASPxGridView detailgrid;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
