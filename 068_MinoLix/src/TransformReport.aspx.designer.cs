public partial class WebPage_OutPutReport_TransformReport
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidFunID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSchemaID;
    protected global::System.Web.UI.WebControls.RadioButtonList rblTemplates;
    protected global::System.Web.UI.WebControls.Button btnOK;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
