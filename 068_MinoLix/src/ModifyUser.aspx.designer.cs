public partial class ContractSoftWare_OtherModule_UserManager_ModifyUser
{
}
