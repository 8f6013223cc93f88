public partial class WebPage_Main_FunMenuList
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtgroupID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtWidth;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtHeight;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_funMenuList;
}
