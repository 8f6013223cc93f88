public partial class AlviNo_OtherModule_ConfigButtonDisplayTitle_ButtonTitleDisplay
{
    protected global::DevExpress.Web.ASPxGridView WebEMGrid1;
}
