public partial class WebPage_WorkFlow_ChooseFreeWorkFlowEmp
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAlertTime;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAppType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidCurrentUserID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidExcludeEmpIDList;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidExecEnd;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGuidAftCondition;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGuidPreCondition;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidNextAppUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden ValueHidd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanlimit;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtAppEmpIdList;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtEmpNameList;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtNote;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtTimeLimit;
    protected global::System.Web.UI.WebControls.Button SubmitAppEmp;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
