/*
 * Factory for IReportService. Both Create overloads wrap their arguments in a ReportService_Proxy,
 * built from either a message and channel or a remote service.
 */
namespace MinoLix.BL.ROService.ReportServer{
  public class CoReportService {
    public static IReportService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
      return new ReportService_Proxy(aMessage, aClientChannel);
    }
    public static IReportService Create(RemObjects.SDK.IRemoteService aRemoteService) {
      return new ReportService_Proxy(aRemoteService);
    }
  }
}
