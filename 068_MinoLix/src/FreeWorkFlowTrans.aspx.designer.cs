public partial class WebPage_WorkFlow_FreeWorkFlowTrans
{
    protected global::System.Web.UI.WebControls.Button BtnEnd;
    protected global::System.Web.UI.WebControls.Button BtnReturnPricipal;
    protected global::System.Web.UI.WebControls.Button BtnSubmitApp;
    protected global::System.Web.UI.WebControls.Button BtnSubmitMoot;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl HAppExpline;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidExecAlert;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidExecOver;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAppmootExpline;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_EndBtn;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdBackUser;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdSubmitApp;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdSubmitMoot;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdWFEnd;
}
