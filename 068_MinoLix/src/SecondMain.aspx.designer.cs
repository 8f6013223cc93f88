public partial class WebPage_Main_SecondMain
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabMainBox;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabsContent;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtAppID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
