/*
 * Builds ImportHistoryDataService_Proxy instances typed as IImportHistoryDataService, either from
 * a message and client channel or from an existing remote service.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace ContractMgrService.ROService.ImportDataServer {
  /// <summary />
  public class CoImportHistoryDataService { 
    public CoImportHistoryDataService() {}

    public static IImportHistoryDataService Create(IMessage aMessage, IClientChannel aClientChannel) {
      return new ImportHistoryDataService_Proxy(aMessage, aClientChannel);      
    }
	  	
    public static IImportHistoryDataService Create(IRemoteService aRemoteService) {
      return new ImportHistoryDataService_Proxy(aRemoteService);
    }
  }
}
