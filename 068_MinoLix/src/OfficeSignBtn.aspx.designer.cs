public partial class WebPage_DVindication_OfficeSignBtn
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_signBtnList;
}
