public partial class ContractSoftWare_WorkFlow_ExceptionSPHQOperator
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl addCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnReject;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl deleteCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDelete;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divHistory;
}
