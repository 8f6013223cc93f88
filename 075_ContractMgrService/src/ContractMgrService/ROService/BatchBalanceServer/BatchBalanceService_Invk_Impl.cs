/*
 * Server-side dispatch for the batch balance service. The invoker's static methods each handle one
 * remote call. Each reads the named request fields from the message, casts the instance to
 * IBatchBalanceService, and calls the matching method. It then reuses the same message as the
 * response: InitializeResponseMessage, then Result, then each out string under its parameter name,
 * then FinalizeMessage. That is why all inputs are read before the response is started. The
 * activator supplies the BatchBalanceService instance the runtime passes in as __Instance.
 */
namespace ContractMgrService.ROService.BatchBalanceServer {
  /// <summary>
  /// BatchBalanceService 接口的类实现
  /// 量化结算
  /// </summary>
  
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;

  [RemObjects.SDK.Server.Invoker]
  public class BatchBalanceService_Invoker : RemObjects.SDK.Server.Invoker
  {

    /// <summary>
    /// Reads "contractId" as an ANSI string and returns the service's boolean Result plus "dataXml"
    /// and "errMsg". The written names must match what the client expects to read back.
    /// </summary>
    public static void Invoke_GetContractInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string contractId = __Message.ReadAnsiString("contractId");
      bool Result = default(bool);
      string dataXml = default(string);
      string errMsg = default(string);
      Result = ((IBatchBalanceService) __Instance).GetContractInfo(contractId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchBalanceService", "BatchBalanceService", "GetContractInfo");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Same shape as the contract lookup: one "contractId" input, then Result, "dataXml" and
    /// "errMsg" out.
    /// </summary>
    public static void Invoke_GetSumBalancePlan(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string contractId = __Message.ReadAnsiString("contractId");
      bool Result = default(bool);
      string dataXml = default(string);
      string errMsg = default(string);
      Result = ((IBatchBalanceService) __Instance).GetSumBalancePlan(contractId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchBalanceService", "BatchBalanceService", "GetSumBalancePlan");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Reads two fields, "language" as a string and "funId" as a 32-bit integer. They are passed to
    /// GetBalanceDir in that order, and each value is found by its field name.
    /// </summary>
    public static void Invoke_GetBalanceDir(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string language = __Message.ReadAnsiString("language");
      int funId = __Message.ReadInt32("funId");
      bool Result = default(bool);
      string dataXml = default(string);
      string errMsg = default(string);
      Result = ((IBatchBalanceService) __Instance).GetBalanceDir(language, funId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchBalanceService", "BatchBalanceService", "GetBalanceDir");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Takes no request fields. Only Result, "dataXml" and "errMsg" travel back.
    /// </summary>
    public static void Invoke_GetBalanceType(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      bool Result = default(bool);
      string dataXml = default(string);
      string errMsg = default(string);
      Result = ((IBatchBalanceService) __Instance).GetBalanceType(out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchBalanceService", "BatchBalanceService", "GetBalanceType");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Also takes no inputs and has the same three-field response as the balance type call.
    /// </summary>
    public static void Invoke_GetBalanceCharacter(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      bool Result = default(bool);
      string dataXml = default(string);
      string errMsg = default(string);
      Result = ((IBatchBalanceService) __Instance).GetBalanceCharacter(out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchBalanceService", "BatchBalanceService", "GetBalanceCharacter");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>批量生成量化结算单明细</summary>
    public static void Invoke_AddBatchBalanceDetail(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // Both XML payloads are read as ANSI strings before the call. The contract XML comes first,
      // then the detail XML, and they reach AddBatchBalanceDetail in that order.
      string contractInfoXml = __Message.ReadAnsiString("contractInfoXml");
      string detailBalanceXml = __Message.ReadAnsiString("detailBalanceXml");
      bool Result = default(bool);
      string errMsg = default(string);
      // Only Result and "errMsg" are returned. This call produces no data XML.
      Result = ((IBatchBalanceService) __Instance).AddBatchBalanceDetail(contractInfoXml, detailBalanceXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "BatchBalanceService", "BatchBalanceService", "AddBatchBalanceDetail");
      __Message.WriteBoolean("Result", Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }


    public BatchBalanceService_Invoker() 
    {
    }
  } 

  [RemObjects.SDK.Activator]
  public class BatchBalanceService_Activator : RemObjects.SDK.Server.ServiceActivator
  {
    /// <summary>
    /// A new BatchBalanceService is created on each activation request.
    /// </summary>
    public override RemObjects.SDK.IROService CreateInstance()
    {
      return new BatchBalanceService();
    }

    public BatchBalanceService_Activator() 
    {
    }
  } 
}
