public partial class AlviNo_MainPage_FlowNavConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cmd_NavPic;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cmd_fun;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_line;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divpage;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTabBtnList;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTabContentList;
}
