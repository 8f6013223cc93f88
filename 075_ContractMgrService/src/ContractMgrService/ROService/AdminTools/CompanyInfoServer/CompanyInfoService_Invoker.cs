/*
 * Exposes three company-information operations (Load, Save, SaveIcon) to the RemObjects SDK
 * server. The invoker unpacks request fields, calls the matching ICompanyInfoService method on the
 * service instance and writes its results back into the same message. The activator supplies that
 * instance. In each invoker the service call runs before the response is initialized, so an
 * exception from the service leaves the message untouched.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.AdminTools.CompanyInfoServer
{
  /// <summary>
  /// The Invoker attribute ties these static Invoke_ methods to CompanyInfoService. The server
  /// finds each one by its Invoke_ prefix plus the operation name.
  /// </summary>
  [Invoker(TypeName=typeof(CompanyInfoService))]
  public class CompanyInfoService_Invoker : Invoker
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CompanyInfoService_Invoker() : base()
    {
    }
    
    
    // Invoker methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_Load(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      bool __local_Result;
      string __local_dataXml;
      string __local_errMsg;
      // Load takes no request fields. Both strings come back only through out parameters.
      __local_Result = ((ICompanyInfoService)(__Instance)).Load( out  __local_dataXml, out  __local_errMsg);
      // This switches the message from request to response. Any read of request fields has to
      // happen before this line.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "CompanyInfoService", "CompanyInfoService", "Load");
      __Message.WriteBoolean("Result", __local_Result);
      __Message.WriteAnsiString("dataXml", __local_dataXml);
      __Message.WriteAnsiString("errMsg", __local_errMsg);
      __Message.FinalizeMessage();
      // None asks the channel for no special handling and sends an ordinary reply.
      __oResponseOptions = ResponseOptions.None;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_Save(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string __local_dataXml = __Message.ReadAnsiString("dataXml");
      bool __local_Result;
      string __local_errMsg;
      __local_Result = ((ICompanyInfoService)(__Instance)).Save(__local_dataXml,  out  __local_errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "CompanyInfoService", "CompanyInfoService", "Save");
      __Message.WriteBoolean("Result", __local_Result);
      __Message.WriteAnsiString("errMsg", __local_errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_SaveIcon(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // The capacity of 1 matches the single disposable Binary read below.
      ObjectDisposer __disposable_objects = new ObjectDisposer(1);
      try
      {
        // The icon arrives as a Binary stream. StreamingFormat.None reads it as a plain value with
        // no extra wrapping.
        RemObjects.SDK.Types.Binary __local_companyIcon = (RemObjects.SDK.Types.Binary)(__Message.Read("companyIcon",  typeof(RemObjects.SDK.Types.Binary),  StreamingFormat.None));
        // Registering the stream here means the finally block frees it even if SaveIcon or
        // response writing throws.
        __disposable_objects.Add(__local_companyIcon);
        bool __local_Result;
        string __local_errMsg;
        __local_Result = ((ICompanyInfoService)(__Instance)).SaveIcon(__local_companyIcon,  out  __local_errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "CompanyInfoService", "CompanyInfoService", "SaveIcon");
        __Message.WriteBoolean("Result", __local_Result);
        __Message.WriteAnsiString("errMsg", __local_errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
      finally
      {
        // This runs after FinalizeMessage, so the stream stays open through the whole call.
        __disposable_objects.Dispose();
      }
    }
    
  }
  
  
  [Activator(TypeName=typeof(CompanyInfoService))]
  public class CompanyInfoService_Activator : ServiceActivator
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CompanyInfoService_Activator() : base()
    {
    }


    // Activator methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IROService CreateInstance()
    {
      // Each call to CreateInstance returns a new service object. No instance is reused here.
      return new CompanyInfoService();
    }
  }
}
