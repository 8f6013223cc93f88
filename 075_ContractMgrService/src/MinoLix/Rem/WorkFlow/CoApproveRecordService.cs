/*
 * Factory methods build an ApproveRecordService_Proxy from either a message and client channel or
 * a remote service. They return it typed as IApproveRecordService, so callers depend only on the
 * interface. The instance constructor does nothing.
 */
using System.Runtime.CompilerServices;

// CoApproveRecordService.cs  
namespace MinoLix.Rem.WorkFlow {
  
  /// <summary>Class to create proxies for the ApproveRecordService object</summary>
  public class CoApproveRecordService {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IApproveRecordService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
      return ((IApproveRecordService)(new ApproveRecordService_Proxy(aMessage, aClientChannel)));
    } 
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IApproveRecordService Create(RemObjects.SDK.IRemoteService aRemoteService) {
      return ((IApproveRecordService)(new ApproveRecordService_Proxy(aRemoteService)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CoApproveRecordService() {
    }
  }
} 
