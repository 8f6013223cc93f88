using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.AdvanceQueryServer;
namespace ContractMgrService.ROService.AdvanceQueryServer
{
}
