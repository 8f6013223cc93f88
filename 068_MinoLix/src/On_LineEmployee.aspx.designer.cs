public partial class ContractSoftWare_OtherModule_On_LineEmployee_On_LineEmployee
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl unLineCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_OnLineEmp;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden OnlineLanguage;
}
