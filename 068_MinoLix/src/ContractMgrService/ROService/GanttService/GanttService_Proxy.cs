/*
 * Client proxy for the remote GanttService, built on the RemObjects SDK Proxy base. Its one call,
 * GetGanttDS, sends a single plan id and reads back three XML strings plus an error message
 * through the proxy's shared __Message, clearing it after the reads.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.GanttService
{
    public class GanttService_Proxy : Proxy, IGanttService, IROService
    {
       
        public GanttService_Proxy(IMessage aMessage,IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }
       
        
        public GanttService_Proxy(IMessage aMessage,IClientChannel aClientChannel,string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }
        
        public GanttService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
        {
        }
        
        public GanttService_Proxy(IRemoteService aRemoteService,string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }
        
        protected override string __GetInterfaceName()
        {
            return "GanttService";
        }
        
        public virtual bool GetGanttDS(string NodePlanID, out string pDataXml, out string pdDataXml, out string paDataXml, out string ErrMsg)
        {
          // The service name sent here is "Gantt", while the interface name comes from
          // __GetActiveInterfaceName, which the base class resolves.
          this.__Message.InitializeRequestMessage(this.__ClientChannel, "Gantt", this.__GetActiveInterfaceName(), "GetGanttDS");
          this.__Message.WriteAnsiString("NodePlanID",NodePlanID);
          this.__Message.FinalizeMessage();
          this.__ClientChannel.Dispatch(this.__Message);
          // Outputs are read after dispatch: Result first, then the three XML strings and ErrMsg,
          // before Clear resets the message.
          var __result = this.__Message.ReadBoolean("Result");
          pDataXml = this.__Message.ReadAnsiString("pDataXml");
          pdDataXml = this.__Message.ReadAnsiString("pdDataXml");
          paDataXml = this.__Message.ReadAnsiString("paDataXml");
          ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
          this.__Message.Clear();
          return __result;
        }
    
    }
}
