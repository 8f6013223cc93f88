/*
 * Server-side implementation of the EMBudget operations, registered with RemObjects through its
 * attributes. The attributes name the invoker that unpacks requests and the activator that creates
 * instances. Most methods pass their arguments straight to one EMBudgetBL object built in the
 * constructor and return its result and out values unchanged. CheckedBudgetControlled instead
 * converts the master record from XML into a table and runs a BudgetController over it, reporting
 * the controller's message on failure.
 */
namespace ContractMgrService.ROService.EMBudgetService
{
  using System.ComponentModel;
  using RemObjects.SDK;
  using RemObjects.SDK.Types;

  using RemObjects.SDK.Server;


  [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
  [RemObjects.SDK.Server.ServiceAttribute(Name="EMBudgetService", InvokerClass=typeof(EMBudgetService_Invoker), ActivatorClass=typeof(EMBudgetService_Activator))]
  public class EMBudgetService : RemObjects.SDK.Server.Service, IEMBudgetService
  {
    
    private System.ComponentModel.Container components;
    /// <summary>
    /// Business-logic object shared by every forwarded call on this service instance; it is created
    /// once, in the constructor.
    /// </summary>
    private ContractMgrService.EMBudget.EMBudgetBL bl;
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EMBudgetService()
    {
      InitializeComponent();
      bl = new ContractMgrService.EMBudget.EMBudgetBL();
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void Dispose(bool aDisposing)
    {
      if ((aDisposing 
            && (components != null)))
      {
        components.Dispose();
      }
      base.Dispose(aDisposing);
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool CalcStatFromMaster(int schemaId, string keyFieldValue, out string dataXml, out string errMsg)
    {
      return bl.CalcStatFromMaster(schemaId,keyFieldValue,out dataXml,out errMsg);
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool CalcStatFromControlled(int schemaId, int controlledGNID, string dictStr, out string dataXml, out string errMsg)
    {
      return bl.CalcStatFromControlled(schemaId,controlledGNID,dictStr,out dataXml ,out errMsg);
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetButtonInfos(int gnid, out string dataXml, out string errMsg)
    {
      return bl.GetButtonInfos(gnid,out dataXml,out errMsg);
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetOperatorMode(int funId)
    {
      return bl.GetOperatorMode(funId);
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool CheckedBudgetControlled(int masterFunId, string masterData, string EditMode, int OperatorMode, out string errMsg)
    {
        // errMsg and result get defaults first, so both are set on every path, including the one
        // that skips validation.
        errMsg = "";
        bool result = false;
        // With null or empty masterData no check runs, and the method returns false with an empty
        // errMsg.
        if (!string.IsNullOrEmpty(masterData))
        {
            // Only the first table of the dataset built from the XML is used; if the dataset has
            // no table, indexing Tables[0] throws.
            System.Data.DataTable dtPara = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(masterData).Tables[0];
            // OperatorMode 1 selects Checking mode; every other value, for example 0 or 2, selects
            // Submitting.
            MinoLix.BudgetControl.BudgetController controller = new MinoLix.BudgetControl.BudgetController(masterFunId, dtPara, EditMode, OperatorMode == 1 ? MinoLix.BudgetControl.EnumControlMode.Checking : MinoLix.BudgetControl.EnumControlMode.Submitting);
            result = controller.Validate();
            // On failure the controller's Message becomes errMsg; on success errMsg stays empty.
            if (!result)
            {
                errMsg = controller.Message;
            }
        }
        return result;
    }
  }
}
