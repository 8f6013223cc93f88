using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.AcrossCollectServer;
namespace ContractMgrService.ROService.AcrossCollectServer
{
}
