public partial class WebPage_WorkSupply_WorkDetail
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_detail;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden guid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden viewType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden zrPerson;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
