public partial class ContractSoftWare_OtherModule_Post_Post
{
}
