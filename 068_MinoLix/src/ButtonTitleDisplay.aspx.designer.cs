public partial class AlviNo_OtherModule_ConfigButtonDisplayTitle_ButtonTitleDisplay
{
    protected global::WebPage_UserControls_WebEMGrid WebEMGrid1;
}
