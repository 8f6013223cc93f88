/*
 * Lets the RemObjects server create ReportService objects, returning a new, separate instance on
 * each CreateInstance call.
 */
namespace MinoLix.BL.ROService.ReportServer {
  using System;
  using System.Runtime.CompilerServices;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;


  [RemObjects.SDK.Activator()]
  public class ReportService_Activator : ServiceActivator {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReportService_Activator() : 
        base() {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IROService CreateInstance() {
      // No pooling or caching is done here, so created instances share no instance fields.
      return new ReportService();
    }
  }
}
