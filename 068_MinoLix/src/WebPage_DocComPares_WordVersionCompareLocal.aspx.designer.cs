public partial class WebPage_DocComPares_WordVersionCompareLocal
{
    protected global::System.Web.UI.WebControls.FileUpload BtnFileUpload;
    protected global::System.Web.UI.WebControls.TextBox CurrterFilesTxt;
    protected global::System.Web.UI.WebControls.TextBox FieldIDConTxt;
    protected global::System.Web.UI.WebControls.TextBox GNIDTxt;
    protected global::System.Web.UI.WebControls.TextBox SourceIDTxt;
    protected global::System.Web.UI.WebControls.Button BtnLocalCompare;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
