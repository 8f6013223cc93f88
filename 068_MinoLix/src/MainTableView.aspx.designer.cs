public partial class ContractSoftWare_OtherModule_ImportHistoryData_MainTableView
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::EMSearchPanel EMSearchPanel1;
    protected global::WebPage_UserControls_WebEMGrid WebEMGrid1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HasSubHidd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_SubGrid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_MainGrid;
}
