/*
 * Server-side dispatch for the WorkFlowWatch service, which handles workflow approval data: run
 * status, approval records and users, time limits, bind-data lookups and change applications. Each
 * static Invoke_ method reads its named request fields, calls the matching IWorkFlowWatch method
 * on the instance from the activator, then initializes the response and writes Result, any data
 * XML, and errMsg. Most operations take one XML string as input. GetBindData and RejectAppChange
 * take separate named fields, and GetApproveModuleList takes none.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace Your.Namespaces.Goes.Here
{
  /// <summary>
  /// The attribute links these Invoke_ methods to WorkFlowWatch. The server locates each one by the
  /// operation name after the Invoke_ prefix.
  /// </summary>
  [Invoker(TypeName=typeof(WorkFlowWatch))]
  public class WorkFlowWatch_Invoker : Invoker
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public WorkFlowWatch_Invoker() : base()
    {
    }
    
    
    // Invoker methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpdateRunStatus(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // Requests carry their payload as one ANSI string named "xml". The service method parses it.
      string __local_xml = __Message.ReadAnsiString("xml");
      bool __local_Result;
      string __local_errMsg;
      // The call runs while the message still holds the request. If it throws, no response fields
      // are written.
      __local_Result = ((IWorkFlowWatch)(__Instance)).UpdateRunStatus(__local_xml,  out  __local_errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowWatch", "WorkFlowWatch", "UpdateRunStatus");
      __Message.WriteBoolean("Result", __local_Result);
      __Message.WriteAnsiString("errMsg", __local_errMsg);
      __Message.FinalizeMessage();
      // None gives the channel no special reply handling.
      __oResponseOptions = ResponseOptions.None;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetApproveRecords(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string __local_xml = __Message.ReadAnsiString("xml");
      bool __local_Result;
      string __local_dataxml;
      string __local_errMsg;
      // The data and the error come back as separate out values. The response always carries both
      // fields, whatever Result is.
      __local_Result = ((IWorkFlowWatch)(__Instance)).GetApproveRecords(__local_xml,  out  __local_dataxml,  out  __local_errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowWatch", "WorkFlowWatch", "GetApproveRecords");
      __Message.WriteBoolean("Result", __local_Result);
      // The local is dataxml, but the wire field is "dataXml". Clients read that spelling.
      __Message.WriteAnsiString("dataXml", __local_dataxml);
      __Message.WriteAnsiString("errMsg", __local_errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpdateApproveUser(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string __local_xml = __Message.ReadAnsiString("xml");
      bool __local_Result;
      string __local_errMsg;
      __local_Result = ((IWorkFlowWatch)(__Instance)).UpdateApproveUser(__local_xml,  out  __local_errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowWatch", "WorkFlowWatch", "UpdateApproveUser");
      __Message.WriteBoolean("Result", __local_Result);
      __Message.WriteAnsiString("errMsg", __local_errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetApproveModuleList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // This operation reads no request fields. The request only names the method.
      bool __local_Result;
      string __local_dataxml;
      string __local_errMsg;
      __local_Result = ((IWorkFlowWatch)(__Instance)).GetApproveModuleList( out  __local_dataxml,  out  __local_errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowWatch", "WorkFlowWatch", "GetApproveModuleList");
      __Message.WriteBoolean("Result", __local_Result);
      __Message.WriteAnsiString("dataXml", __local_dataxml);
      __Message.WriteAnsiString("errMsg", __local_errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpdateTimeLimit(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string __local_xml = __Message.ReadAnsiString("xml");
      bool __local_Result;
      string __local_errMsg;
      // The time-limit change is sent entirely inside the XML payload, so no separate fields are
      // read.
      __local_Result = ((IWorkFlowWatch)(__Instance)).UpdateTimeLimit(__local_xml,  out  __local_errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowWatch", "WorkFlowWatch", "UpdateTimeLimit");
      __Message.WriteBoolean("Result", __local_Result);
      __Message.WriteAnsiString("errMsg", __local_errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetBindData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string __local_field = __Message.ReadAnsiString("field");
      // The wire field is spelled "vlaue". The client must send that exact name or the read fails.
      string __local_vlaue = __Message.ReadAnsiString("vlaue");
      string __local_table = __Message.ReadAnsiString("table");
      bool __local_Result;
      string __local_dataXml;
      string __local_errMsg;
      // Arguments are passed in the order field, vlaue, table. That order differs from the order
      // of the wire reads only by name, so the positional call must keep it.
      __local_Result = ((IWorkFlowWatch)(__Instance)).GetBindData(__local_field, __local_vlaue, __local_table,  out  __local_dataXml,  out  __local_errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowWatch", "WorkFlowWatch", "GetBindData");
      __Message.WriteBoolean("Result", __local_Result);
      __Message.WriteAnsiString("dataXml", __local_dataXml);
      __Message.WriteAnsiString("errMsg", __local_errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetAppChangeApplication(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string __local_xml = __Message.ReadAnsiString("xml");
      bool __local_Result;
      string __local_dataxml;
      string __local_errMsg;
      // Same request and response shape as GetApproveRecords: XML in, with dataXml and errMsg out.
      __local_Result = ((IWorkFlowWatch)(__Instance)).GetAppChangeApplication(__local_xml,  out  __local_dataxml,  out  __local_errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowWatch", "WorkFlowWatch", "GetAppChangeApplication");
      __Message.WriteBoolean("Result", __local_Result);
      __Message.WriteAnsiString("dataXml", __local_dataxml);
      __Message.WriteAnsiString("errMsg", __local_errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_RejectAppChange(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // The four identifiers are sent as strings, not numbers. Any conversion happens in the
      // service.
      string __local_appChangeID = __Message.ReadAnsiString("appChangeID");
      string __local_rejectSay = __Message.ReadAnsiString("rejectSay");
      string __local_flowInstanceID = __Message.ReadAnsiString("flowInstanceID");
      string __local_approveID = __Message.ReadAnsiString("approveID");
      bool __local_Result;
      string __local_errMsg;
      // The service gets the change ID, the rejection text, the flow instance and the approval ID.
      // It returns only success and errMsg, with no data XML.
      __local_Result = ((IWorkFlowWatch)(__Instance)).RejectAppChange(__local_appChangeID, __local_rejectSay, __local_flowInstanceID, __local_approveID,  out  __local_errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowWatch", "WorkFlowWatch", "RejectAppChange");
      __Message.WriteBoolean("Result", __local_Result);
      __Message.WriteAnsiString("errMsg", __local_errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }
    
  }
  
  
  /// <summary>
  /// Registers the factory the server uses to get WorkFlowWatch instances for these invokers.
  /// </summary>
  [Activator(TypeName=typeof(WorkFlowWatch))]
  public class WorkFlowWatch_Activator : ServiceActivator
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public WorkFlowWatch_Activator() : base()
    {
    }


    // Activator methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IROService CreateInstance()
    {
      // A new WorkFlowWatch is returned on every CreateInstance call.
      return new WorkFlowWatch();
    }
  }
}
