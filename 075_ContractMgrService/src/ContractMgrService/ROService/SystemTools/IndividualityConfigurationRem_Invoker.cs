/*
 * Server-side dispatch for the individuality-configuration service in the RemObjects SDK. For each
 * remote method, the invoker reads the request parameters by name from the incoming message and
 * calls the matching method on the service instance. It then reinitializes the same message as the
 * response, writing Result and the out values before finalizing it. The activator supplies the
 * service object that these invokers call, creating a new IndividualityConfigurationRem on every
 * CreateInstance.
 */
namespace ContractMgrService.ROService.SystemTools {
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;
  
  
  [InvokerAttribute()]
  public class IndividualityConfigurationRem_Invoker : Invoker {
    
    public IndividualityConfigurationRem_Invoker() {
    }
    
    /// <summary>
    /// The instance arrives as IROService and is cast to IIndividualityConfigurationRem, so an
    /// object that does not implement that interface throws InvalidCastException here. The response
    /// names the service IndividualityConfiguration and the interface
    /// IndividualityConfigurationRem.
    /// </summary>
    public static void Invoke_GetIndividualityConfiguration(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      System.String userId = __Message.ReadAnsiString("userId");
      System.Boolean __local_result_ = ((IIndividualityConfigurationRem)(__Instance)).GetIndividualityConfiguration(userId, out System.String outXml, out System.String errMsg);
      // The inline out variables receive the service's outputs. All request values are read before
      // the message is reinitialized as the response.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "IndividualityConfiguration", "IndividualityConfigurationRem", "GetIndividualityConfiguration");
      __Message.WriteBoolean("Result", __local_result_);
      __Message.WriteAnsiString("outXml", outXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// Reads nine parameters: four booleans and five strings. The page size and remind period are
    /// passed on as text. The parameter names here must match the ones the client writes.
    /// </summary>
    public static void Invoke_UpdateIndividualityConfiguration(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      System.String userId = __Message.ReadAnsiString("userId");
      System.String defaultSearchPageSize = __Message.ReadAnsiString("defaultSearchPageSize");
      System.String defaultWorkRemindPeriod = __Message.ReadAnsiString("defaultWorkRemindPeriod");
      System.String defaultLanguage = __Message.ReadAnsiString("defaultLanguage");
      System.Boolean DisplaySaveAndAdd = __Message.ReadBoolean("DisplaySaveAndAdd");
      System.Boolean DisplaySaveAndClose = __Message.ReadBoolean("DisplaySaveAndClose");
      System.Boolean DefaultAssociatePanelOpen = __Message.ReadBoolean("DefaultAssociatePanelOpen");
      System.Boolean DefaultSearchTreePanelOpen = __Message.ReadBoolean("DefaultSearchTreePanelOpen");
      System.String DetailGridEditMode = __Message.ReadAnsiString("DetailGridEditMode");
      // Only Result and errMsg are sent back to the client.
      System.Boolean __local_result_ = ((IIndividualityConfigurationRem)(__Instance)).UpdateIndividualityConfiguration(userId, defaultSearchPageSize, defaultWorkRemindPeriod, defaultLanguage, DisplaySaveAndAdd, DisplaySaveAndClose, DefaultAssociatePanelOpen, DefaultSearchTreePanelOpen, DetailGridEditMode, out System.String errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "IndividualityConfiguration", "IndividualityConfigurationRem", "UpdateIndividualityConfiguration");
      __Message.WriteBoolean("Result", __local_result_);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// Same parameter list and response shape as the update invoker; only the service method called
    /// and the method name in the response differ.
    /// </summary>
    public static void Invoke_InsertIndividualityConfiguration(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      System.String userId = __Message.ReadAnsiString("userId");
      System.String defaultSearchPageSize = __Message.ReadAnsiString("defaultSearchPageSize");
      System.String defaultWorkRemindPeriod = __Message.ReadAnsiString("defaultWorkRemindPeriod");
      System.String defaultLanguage = __Message.ReadAnsiString("defaultLanguage");
      System.Boolean DisplaySaveAndAdd = __Message.ReadBoolean("DisplaySaveAndAdd");
      System.Boolean DisplaySaveAndClose = __Message.ReadBoolean("DisplaySaveAndClose");
      System.Boolean DefaultAssociatePanelOpen = __Message.ReadBoolean("DefaultAssociatePanelOpen");
      System.Boolean DefaultSearchTreePanelOpen = __Message.ReadBoolean("DefaultSearchTreePanelOpen");
      System.String DetailGridEditMode = __Message.ReadAnsiString("DetailGridEditMode");
      System.Boolean __local_result_ = ((IIndividualityConfigurationRem)(__Instance)).InsertIndividualityConfiguration(userId, defaultSearchPageSize, defaultWorkRemindPeriod, defaultLanguage, DisplaySaveAndAdd, DisplaySaveAndClose, DefaultAssociatePanelOpen, DefaultSearchTreePanelOpen, DetailGridEditMode, out System.String errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "IndividualityConfiguration", "IndividualityConfigurationRem", "InsertIndividualityConfiguration");
      __Message.WriteBoolean("Result", __local_result_);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
  }
  
  /// <summary>
  /// Marked with ActivatorAttribute so the framework can locate it; no instance is cached here.
  /// </summary>
  [ActivatorAttribute()]
  public class IndividualityConfigurationRem_Activator : ServiceActivator {
    
    public IndividualityConfigurationRem_Activator() {
    }
    
    public override IROService CreateInstance() {
      return new IndividualityConfigurationRem();
    }
  }
}
