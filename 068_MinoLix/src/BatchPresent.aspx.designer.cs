public partial class WebPage_BatchPresent_BatchPresent
{
    protected global::DevExpress.Web.ASPxGridView WebEMGrid1;
}
