/*
 * Gives the RemObjects server a factory that returns a new AcrossCollectService whenever the
 * framework asks this activator for an instance.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.AcrossCollectServer;
namespace ContractMgrService.ROService.AcrossCollectServer
{
  [RemObjects.SDK.ActivatorAttribute()]
  public class AcrossCollectService_Activator : RemObjects.SDK.Server.ServiceActivator
  {
      public override RemObjects.SDK.IROService CreateInstance()
      {
          return new ContractMgrService.ROService.AcrossCollectServer.AcrossCollectService();
      }
  }
}
