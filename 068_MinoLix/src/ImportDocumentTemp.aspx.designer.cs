public partial class EMSoft_OtherModule_ImportDocument_ImportDocumentTemp
{
}
