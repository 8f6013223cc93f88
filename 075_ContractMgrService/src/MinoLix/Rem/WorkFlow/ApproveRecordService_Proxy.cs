/*
 * Client-side RemObjects SDK proxy for the approval record service. A call writes its arguments
 * into the base message, dispatches it over the client channel, then reads the result and out
 * values back by name. The constructors only pass a message and channel, or a remote service, to
 * the base proxy, optionally with a replacement interface name.
 */
using RemObjects.SDK;
using System.Runtime.CompilerServices;

namespace MinoLix.Rem.WorkFlow {
  public class ApproveRecordService_Proxy : RemObjects.SDK.Proxy, IApproveRecordService{ 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ApproveRecordService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
    } 

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ApproveRecordService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                      base(aMessage, aClientChannel, aOverrideInterfaceName) {
    } 
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ApproveRecordService_Proxy(IRemoteService aRemoteService) : base(aRemoteService) {
    } 

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ApproveRecordService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                                              base(aRemoteService, aOverrideInterfaceName) {
    }                         

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName() {
      // Default interface name, used when no override name was given at construction.
      return "ApproveRecordService";
    }        

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool GetAssistanceData(int GNID, string SourceID, string userID, out string dataXml, out string errMsg) {
             // The request is addressed to the WorkFlowRem service with the interface name active
             // on the base proxy and the GetAssistanceData method.
             base.__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetAssistanceData");
                    base.__Message.WriteInt32("GNID", GNID); 
          base.__Message.WriteAnsiString("SourceID", SourceID); 
          base.__Message.WriteAnsiString("userID", userID); 
            
            base.__Message.FinalizeMessage();
      __ClientChannel.Dispatch(base.__Message);
      // Result, dataXml and errMsg are read by name from the reply only after Dispatch returns.
      bool __result = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml"); 
          errMsg = base.__Message.ReadAnsiString("errMsg"); 
                  // The message is cleared only after all outputs are read, ready for the next
                  // call on this proxy.
                  base.__Message.Clear();
      return __result;
    } 

  } 

} 
