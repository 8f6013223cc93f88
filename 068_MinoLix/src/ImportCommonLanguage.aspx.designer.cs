public partial class ImportCommonLanguagePage
{
}
