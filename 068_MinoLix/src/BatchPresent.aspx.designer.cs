public partial class WebPage_BatchPresent_BatchPresent
{
    protected global::WebPage_UserControls_WebEMGrid WebEMGrid1;
}
