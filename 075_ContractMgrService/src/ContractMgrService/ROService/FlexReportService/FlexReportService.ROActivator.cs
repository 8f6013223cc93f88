/*
 * Supplies the RemObjects server with a factory method that returns a new FlexReportService each
 * time this activator is asked for one.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.FlexReportService;
namespace ContractMgrService.ROService.FlexReportService
{
  [RemObjects.SDK.ActivatorAttribute()]
  public class FlexReportService_Activator : RemObjects.SDK.Server.ServiceActivator
  {
      public override RemObjects.SDK.IROService CreateInstance()
      {
          return new ContractMgrService.ROService.FlexReportService.FlexReportService();
      }
  }
}
