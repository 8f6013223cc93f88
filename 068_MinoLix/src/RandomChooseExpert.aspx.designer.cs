public partial class WebPage_RandomChooseExpert_RandomChooseExpert
{
}
