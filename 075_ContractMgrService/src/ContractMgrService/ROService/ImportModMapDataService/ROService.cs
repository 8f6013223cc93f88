/*
 * Server-side RemObjects SDK dispatch for the IImportModMapDataService interface. Each static
 * invoker reads named arguments from the incoming message, casts the service instance to
 * IImportModMapDataService, calls the matching method and writes the results back into the same
 * message object as the reply. The activator supplies new ImportModMapDataService instances for
 * these calls. Every invoker keeps one order: read all request fields, call the service,
 * InitializeResponseMessage, write the results, FinalizeMessage, then set the response options.
 * The string names given to each Read and Write call form the wire contract with the client side.
 */
namespace ContractMgrService.ROService.ImportModMapDataService
{
  using RemObjects.SDK;
  using RemObjects.SDK.Server;
  
  /// <summary>
  /// Invoker class for IImportModMapDataService
  /// </summary>
  [InvokerAttribute()]
  public class ImportModMapDataService_Invoker : Invoker
  {
    
    /// <summary>
    /// Invoke_GetConfig invokes GetConfig on the instance of IImportModMapDataService
    /// passed using this instance of ImportModMapDataService_Invoker.
    /// </summary>
    public static void Invoke_GetConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      // All arguments are read by name before InitializeResponseMessage, because the same
      // __Message object is then turned into the reply.
      int sourceGNID = __Message.ReadInt32("sourceGNID");
      int sponsorGNID = __Message.ReadInt32("sponsorGNID");
      bool Result;
      string dataXml;
      string errMsg;
      // The cast assumes the activator-created instance implements IImportModMapDataService.
      // Result and both out strings are written back whatever Result is, so errMsg reaches the
      // client when the call fails.
      Result = ((ContractMgrService.ROService.ImportModMapDataService.IImportModMapDataService)(__Instance)).GetConfig(sourceGNID, sponsorGNID, out dataXml, out errMsg);
      // Passes the library, service and method names for the reply. The method name is repeated as
      // a literal in each invoker, so renaming a service method means changing this string too.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "ImportModMapData", "ImportModMapDataService", "GetConfig");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      // __oResponseOptions is an out parameter and must be assigned on every path; all six
      // invokers set roDefault.
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// Invoke_GetCiteSourceData invokes GetCiteSourceData on the instance of IImportModMapDataService
    /// passed using this instance of ImportModMapDataService_Invoker.
    /// </summary>
    public static void Invoke_GetCiteSourceData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      int sourceGNID = __Message.ReadInt32("sourceGNID");
      // keyValueList arrives as one ANSI string and is passed on unparsed.
      string keyValueList = __Message.ReadAnsiString("keyValueList");
      bool Result;
      string dataXml;
      string errMsg;
      Result = ((ContractMgrService.ROService.ImportModMapDataService.IImportModMapDataService)(__Instance)).GetCiteSourceData(sourceGNID, keyValueList, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "ImportModMapData", "ImportModMapDataService", "GetCiteSourceData");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// Invoke_GetConfigedModules invokes GetConfigedModules on the instance of IImportModMapDataService
    /// passed using this instance of ImportModMapDataService_Invoker.
    /// </summary>
    public static void Invoke_GetConfigedModules(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      int sponsorGNID = __Message.ReadInt32("sponsorGNID");
      // Unlike the other invokers, this one has no status flag or error text: the service's string
      // return value is the whole reply, written under the name Result.
      string Result = ((ContractMgrService.ROService.ImportModMapDataService.IImportModMapDataService)(__Instance)).GetConfigedModules(sponsorGNID);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "ImportModMapData", "ImportModMapDataService", "GetConfigedModules");
      __Message.WriteAnsiString("Result", Result);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// Invoke_GetPMonthPayPlanData invokes GetPMonthPayPlanData on the instance of IImportModMapDataService
    /// passed using this instance of ImportModMapDataService_Invoker.
    /// </summary>
    public static void Invoke_GetPMonthPayPlanData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      int sponsorGNID = __Message.ReadInt32("sponsorGNID");
      // Year, month, user ID and plan start date are read as strings and forwarded unchanged; this
      // layer does no date parsing or range check.
      string year = __Message.ReadAnsiString("year");
      string month = __Message.ReadAnsiString("month");
      string userID = __Message.ReadAnsiString("userID");
      string planStartDate = __Message.ReadAnsiString("planStartDate");
      bool Result;
      string dataXml;
      string errMsg;
      Result = ((ContractMgrService.ROService.ImportModMapDataService.IImportModMapDataService)(__Instance)).GetPMonthPayPlanData(sponsorGNID, year, month, userID, planStartDate, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "ImportModMapData", "ImportModMapDataService", "GetPMonthPayPlanData");
      // Result is written first, then the XML and the error text; the client reads them back by
      // these names.
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// Invoke_GetMonthPayPlanData invokes GetMonthPayPlanData on the instance of IImportModMapDataService
    /// passed using this instance of ImportModMapDataService_Invoker.
    /// </summary>
    public static void Invoke_GetMonthPayPlanData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      // Same shape as GetPMonthPayPlanData, but only the sponsor, year and month fields are read;
      // no user or start-date fields.
      int sponsorGNID = __Message.ReadInt32("sponsorGNID");
      string year = __Message.ReadAnsiString("year");
      string month = __Message.ReadAnsiString("month");
      bool Result;
      string dataXml;
      string errMsg;
      Result = ((ContractMgrService.ROService.ImportModMapDataService.IImportModMapDataService)(__Instance)).GetMonthPayPlanData(sponsorGNID, year, month, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "ImportModMapData", "ImportModMapDataService", "GetMonthPayPlanData");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    /// <summary>
    /// Invoke_GetJingYingInfoDetailData invokes GetJingYingInfoDetailData on the instance of IImportModMapDataService
    /// passed using this instance of ImportModMapDataService_Invoker.
    /// </summary>
    public static void Invoke_GetJingYingInfoDetailData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      // Takes only sponsorGNID as input and returns the usual Result, dataXml and errMsg triple.
      int sponsorGNID = __Message.ReadInt32("sponsorGNID");
      bool Result;
      string dataXml;
      string errMsg;
      Result = ((ContractMgrService.ROService.ImportModMapDataService.IImportModMapDataService)(__Instance)).GetJingYingInfoDetailData(sponsorGNID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "ImportModMapData", "ImportModMapDataService", "GetJingYingInfoDetailData");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
  }
  
  /// <summary>
  /// This is an utility class which provides more efficient service instancing than 
  ///  the reflection-based service activator.
  /// CreateInstance() returns a new IImportModMapDataService implementation.
  /// </summary>
  [ActivatorAttribute()]
  public class ImportModMapDataService_Activator : RemObjects.SDK.Server.ServiceActivator
  {
    
    /// <summary>
    /// Implements the RemObjects.SDK.Server.ServiceActivator.CreateInstance() method.
    /// Create a new instance of the ImportModMapDataService class.
    /// </summary>
    /// <returns>
    /// The ImportModMapDataService instance.
    /// </returns>
    public override RemObjects.SDK.IROService CreateInstance()
    {
      // Each CreateInstance call returns a separate service object, so instance fields are not
      // shared between the instances it creates.
      return new ImportModMapDataService();
    }
  }
}
