public partial class WebPage_BatchRemove_HandOverIfrGrid
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.GridView GridView1;
}
