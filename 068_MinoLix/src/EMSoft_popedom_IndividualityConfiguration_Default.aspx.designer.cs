public partial class EMSoft_popedom_IndividualityConfiguration_Default
{
}
