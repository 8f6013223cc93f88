public partial class WorkFlow_UserControls_PasteTextArea
{
}
