public partial class WorkFlow_WorkFlow_ExpertMind
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidRemindType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden KeyValueHidd;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden MindArea;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFileGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFileName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtLimitTime;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtMindExplain;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtSubTime;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtZRR;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
