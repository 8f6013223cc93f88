/*
 * Publishes the reminder operations as a RemObjects SDK service. The attributes bind the class to
 * its invoker and activator. Each of the four service methods hands its arguments straight to the
 * Reminder created in the constructor and returns that object's boolean result and out values
 * unchanged.
 */
namespace ContractMgrService.ROService.RemindServer {
  using System.ComponentModel;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;
  using RemObjects.SDK.Server.ClassFactories;
  
  
  [StandardClassFactoryAttribute()]
  [ServiceAttribute(Name="ReminderService", InvokerClass=typeof(ReminderService_Invoker), ActivatorClass=typeof(ReminderService_Activator))]
  public class ReminderService : Service, IReminderService {
    
    private System.ComponentModel.Container components;
    
    /// <summary>
    /// Built once per service instance and used by every method below, so any state it keeps lives
    /// as long as this service object.
    /// </summary>
    private Reminder reminder;
    
    public ReminderService() {
      this.InitializeComponent();
      reminder = new Reminder();
    }
    
    private void InitializeComponent() {
    }
    
    /// <summary>
    /// InitializeComponent assigns nothing, so components stays null and only the base class is
    /// disposed.
    /// </summary>
    protected override void Dispose(bool aDisposing) {
      if ((aDisposing && (components != null))) {
        components.Dispose();
      }
      base.Dispose(aDisposing);
    }
    
    #region Methods
    public virtual bool GetSysRemindInfo(string userCode, string storedProcedureName, out string dataXml, out string errMsg) {
      return reminder.GetSysRemindInfo(userCode, storedProcedureName, out dataXml, out errMsg);
    }
    
    public virtual bool GetCooperateRemindInfo(string userCode, out string dataXml, out string errMsg) {
      return reminder.GetCooperateRemindInfo(userCode, out dataXml, out errMsg);
    }
    
    public virtual bool DeleteRemindInfo(string keyFieldValue, out string errMsg) {
      return reminder.DeleteRemindInfo(keyFieldValue, out errMsg);
    }
    
    public virtual bool EditPersonalityAheadDate(string userID, string aheadDate, out string errMsg) {
      return reminder.EditPersonalityAheadDate(userID, aheadDate, out errMsg);
    }
    #endregion
  }
}
