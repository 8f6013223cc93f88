public partial class AlviNo_OtherModule_SystemEnterLog_SystemEnterLogOperator
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtPreMonthbegin;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtpreWeekbegin;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtPreMonthend;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtpreWeekend;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtdatebegin;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtdateend;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtcurrentmonthbegin;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtcurrentweekbegin;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtcurrentmonthend;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtcurrentweekend;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidoldguid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden vtabsindex;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidLanguage;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
