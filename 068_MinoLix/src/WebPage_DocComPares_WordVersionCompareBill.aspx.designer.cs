public partial class WebPage_DocComPares_WordVersionCompareBill
{
    protected global::System.Web.UI.WebControls.TextBox CurrterFilesTxt;
    protected global::System.Web.UI.WebControls.TextBox FieldIDConTxt;
    protected global::System.Web.UI.WebControls.TextBox GNIDTxt;
    protected global::System.Web.UI.WebControls.TextBox SourceIDTxt;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden TxtBoxBillCode;
    protected global::System.Web.UI.WebControls.Button BtnFind;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
