/*
 * Exposes the navigation operations as a RemObjects SDK service. The Service attribute ties the
 * class to its invoker and activator. Every public method passes its arguments and out values
 * unchanged to one Navigation object made in the constructor, so results and errMsg come straight
 * from Navigation. This class itself adds only component cleanup on Dispose.
 */
namespace MinoLix.BL.ROService.NavigationServer
{
  using System.ComponentModel;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;

  [RemObjects.SDK.Server.Service(Name = "NavigationService", InvokerClass = typeof(NavigationService_Invoker), ActivatorClass = typeof(NavigationService_Activator))]
  [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
  public class NavigationService : RemObjects.SDK.Server.Service, INavigationService, RemObjects.SDK.IROService 
  {
    /// <summary>
    /// One Navigation per service instance, created in the constructor and used by all calls on
    /// that instance.
    /// </summary>
    Navigation navigation;

    #region Component Designer generated code
    /// <summary>
    /// Stays null because InitializeComponent adds nothing, and Dispose checks for that.
    /// </summary>
    private Container components = null;

    public NavigationService()
    {
      // This call is required by the Windows.Forms Component Designer.
      InitializeComponent();
      // Created in the constructor, so navigation is ready before any service method runs.
      this.navigation = new Navigation();
    }
    
    private void InitializeComponent() {            
    }

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool aDisposing)
    {
      // Components are released only on explicit disposal, not when this is called with false.
      if (aDisposing)
      {      
        if (components != null) 
        {
          components.Dispose();
        }
      }
      // The base Service disposal runs in both cases.
      base.Dispose(aDisposing);
    }

    /// <summary>
    /// The out parameters are passed through, so callers get Navigation's dataXml and errMsg
    /// exactly as it set them.
    /// </summary>
    public virtual bool GetFlowNavTabSheet(out string dataXml, out string errMsg)
    {
      return this.navigation.GetFlowNavTabSheet(out dataXml, out errMsg);
    }

    public virtual bool GetControlInfo(int tabSheetId, out string dataXml, out string errMsg)
    {
      return this.navigation.GetControlInfo(tabSheetId, out dataXml, out errMsg);
    }

    public virtual bool GetOtherIcon(int tabSheetId, out string dataXml, out string errMsg)
    {
      return this.navigation.GetOtherIcon(tabSheetId, out dataXml, out errMsg);
    }

    public virtual bool GetAllFlowControlPos(out string dataXml, out string errMsg)
    {
      return this.navigation.GetAllFlowControlPos(out dataXml, out errMsg);
    }

    public virtual bool GetFlowControlById(int id, out string dataXml, out string errMsg)
    {
      return this.navigation.GetFlowControlById(id, out dataXml, out errMsg);
    }

    public virtual bool GetEMFlowView(out string dataXml, out string errMsg)
    {
      return this.navigation.GetEMFlowView(out dataXml, out errMsg);
    }

    public virtual bool AddFlowFun(int funId, string picName, int tabId, out string errMsg)
    {
      return this.navigation.AddFlowFun(funId, picName, tabId, out errMsg);
    }

    public virtual bool UpdateFlowFunList(int funId, string picName, int tabId, int keyVal, out string errMsg)
    {
      return this.navigation.UpdateFlowFunList(funId, picName, tabId, keyVal, out errMsg);
    }

    /// <summary>
    /// Tab IDs are strings here and in DeleteFlowTab but ints in the read methods; each is passed
    /// on without conversion.
    /// </summary>
    public virtual bool UpdateFlowTab(string caption, string tabId, out string errMsg)
    {
      return this.navigation.UpdateFlowTab(caption, tabId, out errMsg);
    }

    public virtual bool SaveFlowTab(string caption, out string errMsg)
    {
      return this.navigation.SaveFlowTab(caption, out errMsg);      
    }

    public virtual bool DeleteFlowTab(string tabSheetId, out string errMsg)
    {
      return this.navigation.DeleteFlowTab(tabSheetId, out errMsg);
    }

    /// <summary>
    /// The XML is passed to Navigation unchanged.
    /// </summary>
    public virtual bool SaveFlowControlPos(string dataXml, out string errMsg)
    {
      return this.navigation.SaveFlowControlPos(dataXml, out errMsg);
    }

    public virtual bool DeleteFlowControlPos(int id, out string errMsg)
    {
      return this.navigation.DeleteFlowControlPos(id, out errMsg);
    }

    public virtual bool GetFlowControlByTabId(int tabId, out string dataXml, out string errMsg)
    {
      return this.navigation.GetFlowControlByTabId(tabId, out dataXml, out errMsg);      
    }

    public virtual bool ResumeNavConfig(string dataXml, out string errMsg)
    {
      return this.navigation.ResumeNavConfig(dataXml, out errMsg);
    }
  }

}
