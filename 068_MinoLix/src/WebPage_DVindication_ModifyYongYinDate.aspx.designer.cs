public partial class WebPage_DVindication_ModifyYongYinDate
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtreturndate;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
