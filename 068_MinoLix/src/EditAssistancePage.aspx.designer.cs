public partial class AlviNo_OtherModule_BussinessCooperateion_Assistance_EditAssistancePage
{
    protected global::System.Web.UI.HtmlControls.HtmlSelect AssType;
}
