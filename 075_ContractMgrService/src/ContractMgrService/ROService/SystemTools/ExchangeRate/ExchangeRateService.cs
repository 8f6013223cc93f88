/*
 * Client-side proxy for the remote exchange-rate service, built on the RemObjects SDK. Each method
 * starts a request on the proxy's message with the method name and writes its input parameters. It
 * then sends the message through the client channel, reads the boolean Result and the out values
 * from the same message, and clears it. The message object is held by the proxy and reused for
 * every call, so each call clears it at the end. CoExchangeRateService is the factory that hands
 * out the proxy typed as IExchangeRateService.
 */
namespace ContractMgrService.ROService.SystemTools.ExchangeRate {
  using System;
  using RemObjects.SDK;
  
  
  /// <summary>
  /// The Proxy base holds the message and the channel. The four constructors only choose between
  /// passing them directly or taking them from an IRemoteService, optionally with an interface name
  /// that overrides the default.
  /// </summary>
  public class ExchangeRateService_Proxy : Proxy, IExchangeRateService {
    
    public ExchangeRateService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel) {
    }
    
    public ExchangeRateService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName) {
    }
    
    public ExchangeRateService_Proxy(IRemoteService aRemoteService) : 
        base(aRemoteService) {
    }
    
    public ExchangeRateService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName) {
    }
    
    /// <summary>
    /// Name of the service interface as the server knows it; the same literal is also written as
    /// the service name in every request below.
    /// </summary>
    protected override string __GetInterfaceName() {
      return "ExchangeRateService";
    }
    
    /// <summary>
    /// Takes no inputs, so the request is only initialized, finalized and dispatched. Result,
    /// dataXml and errMsg are then read by name, and Clear empties the message for the next call.
    /// These names must match the ones the server writes.
    /// </summary>
    public virtual bool GetExchangeRate(out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ExchangeRateService", this.__GetActiveInterfaceName(), "GetExchangeRate");
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      System.Boolean __local_result_ = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __local_result_;
    }
    
    /// <summary>
    /// Writes four named inputs, with dTime sent as a DateTime and the rate sent as text exactly as
    /// given, and reads back only Result and errMsg.
    /// </summary>
    public virtual bool Add(string currencyType, System.DateTime dTime, string rate, string auditingFlag, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ExchangeRateService", this.__GetActiveInterfaceName(), "Add");
      this.__Message.WriteAnsiString("currencyType", currencyType);
      this.__Message.WriteDateTime("dTime", dTime);
      this.__Message.WriteAnsiString("rate", rate);
      this.__Message.WriteAnsiString("auditingFlag", auditingFlag);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      System.Boolean __local_result_ = this.__Message.ReadBoolean("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __local_result_;
    }
    
    /// <summary>
    /// Takes the same inputs as Add, preceded by the record ID, which is sent as a string.
    /// </summary>
    public virtual bool Update(string ID, string currencyType, System.DateTime dTime, string rate, string auditingFlag, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ExchangeRateService", this.__GetActiveInterfaceName(), "Update");
      this.__Message.WriteAnsiString("ID", ID);
      this.__Message.WriteAnsiString("currencyType", currencyType);
      this.__Message.WriteDateTime("dTime", dTime);
      this.__Message.WriteAnsiString("rate", rate);
      this.__Message.WriteAnsiString("auditingFlag", auditingFlag);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      System.Boolean __local_result_ = this.__Message.ReadBoolean("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __local_result_;
    }
    
    public virtual bool Delete(string ID, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ExchangeRateService", this.__GetActiveInterfaceName(), "Delete");
      this.__Message.WriteAnsiString("ID", ID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      System.Boolean __local_result_ = this.__Message.ReadBoolean("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __local_result_;
    }
    
    public virtual bool Unauditing(string ID, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ExchangeRateService", this.__GetActiveInterfaceName(), "Unauditing");
      this.__Message.WriteAnsiString("ID", ID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      System.Boolean __local_result_ = this.__Message.ReadBoolean("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __local_result_;
    }
    
    /// <summary>
    /// Result and isExist are read as separate booleans, and isExist is read even when Result is
    /// false, so callers must check both.
    /// </summary>
    public virtual bool IsExist(string currencyType, System.DateTime dTime, out bool isExist, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ExchangeRateService", this.__GetActiveInterfaceName(), "IsExist");
      this.__Message.WriteAnsiString("currencyType", currencyType);
      this.__Message.WriteDateTime("dTime", dTime);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      System.Boolean __local_result_ = this.__Message.ReadBoolean("Result");
      isExist = this.__Message.ReadBoolean("isExist");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __local_result_;
    }
    
    public virtual bool GetMoneyType(out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ExchangeRateService", this.__GetActiveInterfaceName(), "GetMoneyType");
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      System.Boolean __local_result_ = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __local_result_;
    }
    
    /// <summary>
    /// As with IsExist, the answer comes back in its own out flag, haveAuditing, next to Result.
    /// </summary>
    public virtual bool IsAuditing(string ID, out bool haveAuditing, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ExchangeRateService", this.__GetActiveInterfaceName(), "IsAuditing");
      this.__Message.WriteAnsiString("ID", ID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      System.Boolean __local_result_ = this.__Message.ReadBoolean("Result");
      haveAuditing = this.__Message.ReadBoolean("haveAuditing");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __local_result_;
    }
    
    /// <summary>
    /// This is the only method whose key input is written as an Int32 instead of a string. The
    /// method name literal must stay spelled exactly as the server registers it, because it selects
    /// the remote operation.
    /// </summary>
    public virtual bool GetExchenageRateByID(int RateID, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ExchangeRateService", this.__GetActiveInterfaceName(), "GetExchenageRateByID");
      this.__Message.WriteInt32("RateID", RateID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      System.Boolean __local_result_ = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __local_result_;
    }
  }
  
  /// <summary>
  /// Factory that returns the proxy through its interface, so callers depend only on
  /// IExchangeRateService; each call builds a new proxy.
  /// </summary>
  public class CoExchangeRateService {
    
    public static IExchangeRateService Create(IMessage aMessage, IClientChannel aClientChannel) {
      return ((IExchangeRateService)(new ExchangeRateService_Proxy(aMessage, aClientChannel)));
    }
    
    public static IExchangeRateService Create(IRemoteService aRemoteService) {
      return ((IExchangeRateService)(new ExchangeRateService_Proxy(@aRemoteService)));
    }
  }
}
