public partial class AlviNo_Office_SaveToDataBase
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
