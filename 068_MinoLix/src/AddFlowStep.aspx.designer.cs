public partial class WorkFlow_WorkFlowConfig_AddFlowStep
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl AnTaRow;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden FSIDText;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HIdisFirstApp;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox InAfterRadio;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox InBeforeRadio;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl PSCheckbox;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow Tr1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden WFIDText;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl opFirstNodeNotAgree;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl opNoConditionExec;
    protected global::System.Web.UI.HtmlControls.HtmlSelect selRefAppField;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdChangeFreeWF;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trAlikeNodeConfig;
}
