/*
 * Lets the RemObjects server create a new AssistanceManagerService each time this activator is
 * asked for a service instance.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.BussinessCooperation;
namespace ContractMgrService.ROService.BussinessCooperation
{
  [RemObjects.SDK.ActivatorAttribute()]
  public class AssistanceManagerService_Activator : RemObjects.SDK.Server.ServiceActivator
  {
      public override RemObjects.SDK.IROService CreateInstance()
      {
          return new ContractMgrService.ROService.BussinessCooperation.AssistanceManagerService();
      }
  }
}
