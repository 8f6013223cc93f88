public partial class GuidancePostil
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtZRR;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFileChanged;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidIsEdit;
    protected global::System.Web.UI.WebControls.CheckBox chkbox_IsOpen;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden areaPostil;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFileGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFileName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidPostilID;
}
