/*
 * Factory for the Gantt client: both Create overloads build a GanttService_Proxy, from a message
 * and channel or from an IRemoteService, and return it typed as IGanttService.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.GanttService
{
        public class CoGanttService {

        public static IGanttService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new GanttService_Proxy(aMessage, aClientChannel);	
        }
        
        public static IGanttService Create(IRemoteService aRemoteService)
        {
            return new GanttService_Proxy(aRemoteService);	
        }
    }
}
