public partial class WebPage_DVindication_DV_ContractReturnDate
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtreturndate;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
