public partial class WebPage_CiteInfo_ImportMappingData
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl funlist;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSponsorGNID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
