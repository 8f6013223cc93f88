public partial class AlviNo_OtherModule_SysRemind_SysRemindMain
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddHeight;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddWidth;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lab_FENNEDEXReport;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl rdoFENNEDEXReport;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
