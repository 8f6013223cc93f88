public partial class WF_UploadFile
{
    protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtURL;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton cmdSaveClick;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
