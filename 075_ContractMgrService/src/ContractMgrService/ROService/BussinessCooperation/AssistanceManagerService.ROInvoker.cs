using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.BussinessCooperation;
namespace ContractMgrService.ROService.BussinessCooperation
{
}
