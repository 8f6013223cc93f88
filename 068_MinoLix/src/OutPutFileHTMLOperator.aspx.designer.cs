public partial class EMSoft_OtherModule_OutPutFile_OutPutFileHTMLOperator
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
