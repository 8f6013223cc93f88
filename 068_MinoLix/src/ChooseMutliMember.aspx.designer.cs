public partial class ChooseMutliMember
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidChooseMode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGuidAftCondition;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGuidPreCondition;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidMainCondition;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidSelectMode;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdgrid;
    protected global::WebPage_UserControl_WorkFlowEMSearchControl EMSPEmployee;
}
