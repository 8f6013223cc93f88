public partial class _Default
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtpwdmd5;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trcheck;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtchecked;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_Ch;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_OpenPageMode;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_funTree;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_OpenFunMode;
    protected global::System.Web.UI.HtmlControls.HtmlInputSubmit btn_Login;
}
