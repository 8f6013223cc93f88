/*
 * Client-side proxy for the remote FlexReportService. Each method packs its arguments into a
 * request message, sends it through the client channel, and reads the result and out parameters
 * back from that same message. Every call follows one order: initialize, write arguments,
 * finalize, dispatch, read results, clear. CoFlexReportService hands the proxy out as an
 * IFlexReportService.
 */
namespace ContractMgrService.ROService.FlexReportService {
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Types;
  using RemObjects.SDK.Server;
  
  /// <summary>
  /// Class FlexReportService_Proxy.
  /// </summary>
  public class FlexReportService_Proxy : Proxy, IFlexReportService, IROService {
    /// <summary>
    /// Initializes a new instance of the FlexReportService_Proxy class.
    /// </summary>
    public FlexReportService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel) {
    }
    
    /// <summary>
    /// Initializes a new instance of the FlexReportService_Proxy class.
    /// </summary>
    public FlexReportService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName) {
    }
    
    /// <summary>
    /// Initializes a new instance of the FlexReportService_Proxy class.
    /// </summary>
    public FlexReportService_Proxy(IRemoteService aRemoteService) : 
        base(aRemoteService) {
    }
    
    /// <summary>
    /// Initializes a new instance of the FlexReportService_Proxy class.
    /// </summary>
    public FlexReportService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName) {
    }
    
    /// <summary>
    /// Default interface name. The constructors taking aOverrideInterfaceName give the base class a
    /// replacement, which is why the calls below ask __GetActiveInterfaceName() rather than using
    /// this value directly.
    /// </summary>
    protected override string __GetInterfaceName() {
      return ("FlexReportService");
    }
    
    /// <summary>
    /// 生成项目投资预算打印报表
    /// </summary>
    /// <returns>
    /// Function Result Type: Boolean
    /// </returns>
    public virtual bool ProjectInvestBudgetReport(string projectId, string templateFileName, out RemObjects.SDK.Types.Binary data, out string errMsg) {
      // "FlexReport" is passed as the message name and the last argument names the remote method.
      // Arguments are written by name before FinalizeMessage seals the request.
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "FlexReport", this.__GetActiveInterfaceName(), "ProjectInvestBudgetReport");
      this.__Message.WriteAnsiString("projectId", projectId);
      this.__Message.WriteAnsiString("templateFileName", templateFileName);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      // Values can only be read after Dispatch has filled the message with the response. Result is
      // read first, then each out parameter by its name.
      bool _result = this.__Message.ReadBoolean("Result");
      // The report file comes back as a Binary. Read returns an untyped object for the requested
      // type, so it is cast here.
      data = ((RemObjects.SDK.Types.Binary)(this.__Message.Read("data", typeof(RemObjects.SDK.Types.Binary), StreamingFormat.None)));
      errMsg = this.__Message.ReadAnsiString("errMsg");
      // Clear runs only after every response value has been copied into locals and out parameters.
      this.__Message.Clear();
      return _result;
    }
    
    /// <summary>
    /// 获取功能被声明的打印模板
    /// </summary>
    /// <returns>
    /// Function Result Type: String
    /// </returns>
    public virtual string GetTemplateNames(int funCode, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "FlexReport", this.__GetActiveInterfaceName(), "GetTemplateNames");
      this.__Message.WriteInt32("funCode", funCode);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      // Here the result is a string read as an AnsiString, and errMsg comes from the same
      // response.
      string _result = this.__Message.ReadAnsiString("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return _result;
    }
    
    /// <summary>
    /// 生成模块打印报表
    /// </summary>
    /// <returns>
    /// Function Result Type: Boolean
    /// </returns>
    public virtual bool GenerateModuleReport(int funCode, string templateName, string keyValue, out RemObjects.SDK.Types.Binary xlsData, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "FlexReport", this.__GetActiveInterfaceName(), "GenerateModuleReport");
      this.__Message.WriteInt32("funCode", funCode);
      this.__Message.WriteAnsiString("templateName", templateName);
      this.__Message.WriteAnsiString("keyValue", keyValue);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool _result = this.__Message.ReadBoolean("Result");
      // Same sequence as ProjectInvestBudgetReport, with the generated file returned in xlsData.
      xlsData = ((RemObjects.SDK.Types.Binary)(this.__Message.Read("xlsData", typeof(RemObjects.SDK.Types.Binary), StreamingFormat.None)));
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return _result;
    }
  }
  
  /// <summary>
  /// Factory pair that builds a FlexReportService_Proxy from either a message and channel or an
  /// IRemoteService, with no interface-name override.
  /// </summary>
  public class CoFlexReportService {
    
    public static IFlexReportService Create(IMessage aMessage, IClientChannel aClientChannel) {
      return new FlexReportService_Proxy(aMessage, aClientChannel);
    }
    
    public static IFlexReportService Create(IRemoteService aRemoteService) {
      return new FlexReportService_Proxy(aRemoteService);
    }
  }
}
