/*
 * Factory that returns an EMBudgetService_Proxy typed as IEMBudgetService, built either from a
 * message and client channel or from an IRemoteService.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;
using ContractMgrService.ROService.EMBudgetService;

namespace ContractMgrService.ROService.EMBudgetService
{
  public class CoEMBudgetService
  {
    static public IEMBudgetService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new EMBudgetService_Proxy(aMessage, aClientChannel);
    }


    static public IEMBudgetService Create(IRemoteService aRemoteService)
    {
      return new EMBudgetService_Proxy(aRemoteService);
    }

  }
}
