using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.FlexReportService;
namespace ContractMgrService.ROService.FlexReportService
{
}
