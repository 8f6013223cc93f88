/*
 * Two RemObjects SDK server classes serve the report-template service. The invoker turns each
 * incoming request into a call on IReportTemplateManagerRem, then writes the result back into the
 * same message object. The activator supplies the ReportTemplateManagerRem instance that the
 * invoker receives as __Instance. Each Invoke_ method reads its inputs, calls the service, starts
 * the response under the service and method name, writes Result followed by the out strings,
 * finalizes, and returns ResponseOptions.None.
 */
namespace ContractMgrService.ROService.AdminTools.ReportTemplateManager {
  /// <summary>
  /// ReportTemplateManagerRem 接口的类实现
  /// 报表模块管理 
  /// </summary>
  
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;

  [RemObjects.SDK.Server.Invoker]
  public class ReportTemplateManagerRem_Invoker : RemObjects.SDK.Server.Invoker
  {

    /// <summary>
    /// No inputs are read. The cast to IReportTemplateManagerRem throws InvalidCastException if the
    /// instance does not implement it. The field names "outXml" and "errMsg" must match the names
    /// the client reads.
    /// </summary>
    public static void Invoke_GetReportTemplateInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      bool Result = default(bool);
      string outXml = default(string);
      string errMsg = default(string);
      Result = ((IReportTemplateManagerRem) __Instance).GetReportTemplateInfo(out outXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "ReportTemplateManagerRem", "ReportTemplateManagerRem", "GetReportTemplateInfo");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("outXml", outXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// "ID" is read before InitializeResponseMessage, because the same message object then becomes
    /// the response.
    /// </summary>
    public static void Invoke_DelReportTempInfoByID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string ID = __Message.ReadAnsiString("ID");
      bool Result = default(bool);
      string errMsg = default(string);
      Result = ((IReportTemplateManagerRem) __Instance).DelReportTempInfoByID(ID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "ReportTemplateManagerRem", "ReportTemplateManagerRem", "DelReportTempInfoByID");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }


    public ReportTemplateManagerRem_Invoker() 
    {
    }
  } 

  [RemObjects.SDK.Activator]
  public class ReportTemplateManagerRem_Activator : RemObjects.SDK.Server.ServiceActivator
  {
    /// <summary>
    /// Each call returns a fresh ReportTemplateManagerRem, so no state is shared between instances
    /// created here.
    /// </summary>
    public override RemObjects.SDK.IROService CreateInstance()
    {
      return new ReportTemplateManagerRem();
    }

    public ReportTemplateManagerRem_Activator() 
    {
    }
  } 
}
