public partial class WebPage_SecuritySign_espedit
{
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtAppID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserId;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
