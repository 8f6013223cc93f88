/*
 * Server-side RemObjects service registered as "ReportService"; its ServiceAttribute names the
 * invoker and activator classes the SDK uses with it. Each instance builds its own ReportServer in
 * the constructor. Every operation forwards its arguments to the same-named method there and
 * returns that method's result and out strings unchanged.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

namespace MinoLix.BL.ROService.ReportServer {

  [ServiceAttribute(Name="ReportService", InvokerClass=typeof(ReportService_Invoker), ActivatorClass=typeof(ReportService_Activator))]
  [StandardClassFactoryAttribute] 
  public class ReportService : RemObjects.SDK.Server.Service, IReportService, RemObjects.SDK.IROService {

    private System.ComponentModel.Container components;
    private ContractMgrService.ROService.ReportServer.ReportServer reportMgr;

    public ReportService() {
      InitializeComponent();
      // Created once per service instance, before any operation can run on it.
      reportMgr = new ContractMgrService.ROService.ReportServer.ReportServer();
    }

    private void InitializeComponent() {
    }

    protected override void Dispose(bool aDisposing) {
      // components is disposed only on an explicit dispose and only when it was set, while the
      // base Service is disposed in every case.
      if (aDisposing && (components != null))
        components.Dispose();
      base.Dispose(aDisposing);
    }

    public virtual bool OpenBSDataControllerRep(string userAndTempIDXml, bool AZip, string guid, int reportType, out string PORepStr, out string POerror) {
      return this.reportMgr.OpenBSDataControllerRep(userAndTempIDXml, AZip, guid, reportType, out PORepStr, out POerror);
    }

    public virtual bool OpenBSDataVindicatorRep(string userAndTempIDXml, bool AZip, int reportType, out string PORepStr, out string POerror) {
      return this.reportMgr.OpenBSDataVindicatorRep(userAndTempIDXml, AZip, reportType, out PORepStr, out POerror);
    }

    public virtual bool OpenBSFreeWFRep(string userAndTempIDXml, bool AZip, int reportType, out string PORepStr, out string POerror) {
      return this.reportMgr.OpenBSFreeWFRep(userAndTempIDXml, AZip, reportType, out PORepStr, out POerror);
    }

    /// <summary>
    /// Only OpenBSFixedWFRep takes AFixWFID, and only OpenBSDataControllerRep takes a guid. All
    /// other arguments pass through in the same order.
    /// </summary>
    public virtual bool OpenBSFixedWFRep(string userAndTempIDXml, string AFixWFID, bool AZip, int reportType, out string PORepStr, out string POerror) {
      return this.reportMgr.OpenBSFixedWFRep(userAndTempIDXml, AFixWFID, AZip, reportType, out PORepStr, out POerror);
    }

    public virtual bool GetAssRptTemplateData(int funId, bool comUseRpt, string positionID, string type, out string dataXml, out string errorMsg) {
      return this.reportMgr.GetAssRptTemplateData(funId, comUseRpt, positionID, type, out dataXml, out errorMsg);
    }
  }
}
