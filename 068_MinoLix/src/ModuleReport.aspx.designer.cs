public partial class WebPage_OutPutReport_ModuleReport
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidFunID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidKeyValue;
    protected global::System.Web.UI.WebControls.DropDownList rblTemplates;
    protected global::System.Web.UI.WebControls.Button btnOK;
}
