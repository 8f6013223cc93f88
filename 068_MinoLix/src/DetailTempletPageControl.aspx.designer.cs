public partial class WebPage_BillTempletManager_DetailTempletPageControl
{
    protected global::DevExpress.Web.ASPxPageControl ASPxPageControl1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden GuidHidd;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Ifhasdetail;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden TGuid;
}
