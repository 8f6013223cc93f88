/*
 * Carries two remote interfaces over RemObjects SDK messaging: a client-side contract, proxy and
 * factory for a log service, and server-side dispatch for an exchange rate service. On the client
 * path, a caller gets an ILogManagerRem from CoLogManagerRem.Create. Each proxy method writes its
 * arguments by name into one message, dispatches it through the client channel, then reads the
 * boolean Result and the out values back from that same message. On the server path, each static
 * Invoke_ method reads any named arguments from the incoming message and calls the matching
 * IExchangeRateService method on the instance the activator created. It then rewrites that message
 * as the response. Every operation on both sides returns success as a bool and carries error text
 * in errMsg.
 */
using System;
using System.ComponentModel;
namespace ContractMgrService.ROService.SystemTools {
    //// Interface
    public interface ILogManagerRem : RemObjects.SDK.IROService {
        
        [System.ComponentModel.Description("ILogManagerRem_GetLogByCategory")]
        bool GetLogByCategory([System.ComponentModel.Description("ILogManagerRem_GetLogByCategory_1")] [System.ComponentModel.DefaultValueAttribute("")] string searchType, [System.ComponentModel.Description("ILogManagerRem_GetLogByCategory_2")] [System.ComponentModel.DefaultValueAttribute("")] string searchWay, [System.ComponentModel.Description("ILogManagerRem_GetLogByCategory_3")] out string outXml, [System.ComponentModel.Description("ILogManagerRem_GetLogByCategory_4")] out string errMsg);
        
        /// <summary>
        /// Both dates travel as DateTime fields; nothing in the contract requires startDate to
        /// precede endDate.
        /// </summary>
        [System.ComponentModel.Description("ILogManagerRem_GetLogByPeriod")]
        bool GetLogByPeriod([System.ComponentModel.Description("ILogManagerRem_GetLogByPeriod_1")] [System.ComponentModel.DefaultValueAttribute("")] string searchType, [System.ComponentModel.Description("ILogManagerRem_GetLogByPeriod_2")] DateTime startDate, [System.ComponentModel.Description("ILogManagerRem_GetLogByPeriod_3")] DateTime endDate, [System.ComponentModel.Description("ILogManagerRem_GetLogByPeriod_4")] out string outXml, [System.ComponentModel.Description("ILogManagerRem_GetLogByPeriod_5")] out string errMsg);
        
        [System.ComponentModel.Description("ILogManagerRem_GetLogSchema")]
        bool GetLogSchema([System.ComponentModel.Description("ILogManagerRem_GetLogSchema_1")] [System.ComponentModel.DefaultValueAttribute("")] string searchType, [System.ComponentModel.Description("ILogManagerRem_GetLogSchema_2")] out string outXml, [System.ComponentModel.Description("ILogManagerRem_GetLogSchema_3")] out string errMsg);
        
        /// <summary>
        /// ID is a string here, and the delete methods return no XML, only the bool result and
        /// errMsg.
        /// </summary>
        [System.ComponentModel.Description("ILogManagerRem_DeleteSingleLog")]
        bool DeleteSingleLog([System.ComponentModel.Description("ILogManagerRem_DeleteSingleLog_1")] [System.ComponentModel.DefaultValueAttribute("")] string deleteType, [System.ComponentModel.Description("ILogManagerRem_DeleteSingleLog_2")] [System.ComponentModel.DefaultValueAttribute("")] string ID, [System.ComponentModel.Description("ILogManagerRem_DeleteSingleLog_3")] out string errMsg);
        
        [System.ComponentModel.Description("ILogManagerRem_DeleteSearchLog")]
        bool DeleteSearchLog([System.ComponentModel.Description("ILogManagerRem_DeleteSearchLog_1")] [System.ComponentModel.DefaultValueAttribute("")] string deleteType, [System.ComponentModel.Description("ILogManagerRem_DeleteSearchLog_2")] [System.ComponentModel.DefaultValueAttribute("")] string deleteCondition, [System.ComponentModel.Description("ILogManagerRem_DeleteSearchLog_3")] out string errMsg);
        
        [System.ComponentModel.Description("ILogManagerRem_DeleteLogByPeriod")]
        bool DeleteLogByPeriod([System.ComponentModel.Description("ILogManagerRem_DeleteLogByPeriod_1")] [System.ComponentModel.DefaultValueAttribute("")] string deleteType, [System.ComponentModel.Description("ILogManagerRem_DeleteLogByPeriod_2")] DateTime startDate, [System.ComponentModel.Description("ILogManagerRem_DeleteLogByPeriod_3")] DateTime endDate, [System.ComponentModel.Description("ILogManagerRem_DeleteLogByPeriod_4")] out string errMsg);
    }

    //// Proxy
    public class LogManagerRem_Proxy : RemObjects.SDK.Proxy, ILogManagerRem {
        
        /// <summary>
        /// The four constructors mirror the base Proxy. They take either an explicit message plus
        /// client channel, or an IRemoteService. The overloads with aOverrideInterfaceName hand
        /// that name to the base class.
        /// </summary>
        public LogManagerRem_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }
        
        public LogManagerRem_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }
        
        public LogManagerRem_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }
        
        public LogManagerRem_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }
        
        /// <summary>
        /// Requests name the service "LogManager", but the interface name sent comes from
        /// __GetActiveInterfaceName in the base class, which receives any override name given to
        /// the constructor.
        /// </summary>
        protected override string __GetInterfaceName() {
            return "LogManagerRem";
        }

        /// <summary>
        /// Every proxy method follows the same fixed order: initialize the request, write the
        /// inputs, finalize, dispatch, read Result and the out values, then clear. The reads depend
        /// on Dispatch having replaced the message contents with the reply, so they cannot move
        /// earlier.
        /// </summary>
        public virtual bool GetLogByCategory(string searchType, string searchWay, out string outXml, out string errMsg) {
            // Initialization must come first, because it binds the shared message to the channel,
            // the "LogManager" service, the interface and the method name before any field is
            // written.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "LogManager", this.__GetActiveInterfaceName(), "GetLogByCategory");   
            // Inputs go out as ANSI strings keyed by parameter name; the server side must read
            // them under the same names.
            this.__Message.WriteAnsiString("searchType", searchType);
            this.__Message.WriteAnsiString("searchWay", searchWay);
            this.__Message.FinalizeMessage();
            // After Dispatch returns, __Message holds the server's response, so the reads below
            // come from the reply, not from the request just written.
            this.__ClientChannel.Dispatch(this.__Message);
            // "Result" carries the remote method's bool return; outXml and errMsg are then read by
            // name from the same reply.
            bool functionResult = this.__Message.ReadBoolean("Result");
            outXml = this.__Message.ReadAnsiString("outXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            // Clear empties the shared message for the next call. It is reached only when dispatch
            // and every read have completed. Because all calls on one proxy reuse this single
            // message object, calls on the same proxy must not overlap.
            this.__Message.Clear();
            return functionResult;
        }
        
        /// <summary>
        /// Same sequence as GetLogByCategory, except that the two dates are written with
        /// WriteDateTime rather than as strings.
        /// </summary>
        public virtual bool GetLogByPeriod(string searchType, DateTime startDate, DateTime endDate, out string outXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "LogManager", this.__GetActiveInterfaceName(), "GetLogByPeriod");   
            this.__Message.WriteAnsiString("searchType", searchType);
            this.__Message.WriteDateTime("startDate", startDate);
            this.__Message.WriteDateTime("endDate", endDate);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool functionResult = this.__Message.ReadBoolean("Result");
            outXml = this.__Message.ReadAnsiString("outXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return functionResult;
        }
        
        /// <summary>
        /// Sends only searchType and reads back Result, outXml and errMsg, in the same order as the
        /// other query methods.
        /// </summary>
        public virtual bool GetLogSchema(string searchType, out string outXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "LogManager", this.__GetActiveInterfaceName(), "GetLogSchema");   
            this.__Message.WriteAnsiString("searchType", searchType);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool functionResult = this.__Message.ReadBoolean("Result");
            outXml = this.__Message.ReadAnsiString("outXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return functionResult;
        }
        
        /// <summary>
        /// Having no outXml, the delete calls read back only Result and errMsg after dispatch.
        /// </summary>
        public virtual bool DeleteSingleLog(string deleteType, string ID, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "LogManager", this.__GetActiveInterfaceName(), "DeleteSingleLog");   
            this.__Message.WriteAnsiString("deleteType", deleteType);
            this.__Message.WriteAnsiString("ID", ID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool functionResult = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return functionResult;
        }
        
        /// <summary>
        /// deleteCondition is passed through as an ANSI string. The proxy does not inspect or
        /// validate it.
        /// </summary>
        public virtual bool DeleteSearchLog(string deleteType, string deleteCondition, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "LogManager", this.__GetActiveInterfaceName(), "DeleteSearchLog");   
            this.__Message.WriteAnsiString("deleteType", deleteType);
            this.__Message.WriteAnsiString("deleteCondition", deleteCondition);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool functionResult = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return functionResult;
        }
        
        /// <summary>
        /// Dates are written with WriteDateTime, as in GetLogByPeriod, and only Result and errMsg
        /// come back.
        /// </summary>
        public virtual bool DeleteLogByPeriod(string deleteType, DateTime startDate, DateTime endDate, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "LogManager", this.__GetActiveInterfaceName(), "DeleteLogByPeriod");   
            this.__Message.WriteAnsiString("deleteType", deleteType);
            this.__Message.WriteDateTime("startDate", startDate);
            this.__Message.WriteDateTime("endDate", endDate);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool functionResult = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return functionResult;
        }
    }
    
    //// Class Factory
    public class CoLogManagerRem  {
        
        /// <summary>
        /// The factory returns proxies typed as the interface. Neither overload passes an override
        /// interface name, so the interface name stays whatever the base class resolves by default.
        /// </summary>
        public static ILogManagerRem Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            return new LogManagerRem_Proxy(aMessage, aClientChannel);
        }
        
        public static ILogManagerRem Create(RemObjects.SDK.IRemoteService aRemoteService) {
            return new LogManagerRem_Proxy(aRemoteService);
        }
    }
}
namespace ContractMgrService.ROService.SystemTools.ExchangeRate {
    
    //// Invoker	
    [RemObjects.SDK.Server.Invoker()]
    public class ExchangeRateService_Invoker : RemObjects.SDK.Server.Invoker {

        /// <summary>
        /// Takes no inputs, so nothing is read before the service call. If GetExchangeRate throws,
        /// execution never reaches InitializeResponseMessage and no response is built here.
        /// </summary>
        public static void Invoke_GetExchangeRate(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string dataXml;
            string errMsg;
            // The activator's instance must implement IExchangeRateService; otherwise this cast
            // throws InvalidCastException before any response is written.
            bool __result_local = ((IExchangeRateService)__Instance).GetExchangeRate(out dataXml, out errMsg);
            // The response is written into the same __Message that carried the request. For that
            // reason, every Invoke_ method reads all its inputs before this call. Service and
            // interface are both named "ExchangeRateService".
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ExchangeRateService", "ExchangeRateService", "GetExchangeRate");
            // Result is written first and the out values follow, under the field names the client
            // will read them by.
            __Message.WriteBoolean("Result", __result_local);
            __Message.WriteAnsiString("dataXml",dataXml);
            __Message.WriteAnsiString("errMsg",errMsg);
            __Message.FinalizeMessage();
            // Every invoker sets roDefault, so no special response handling is requested from the
            // server channel.
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// rate and auditingFlag arrive as ANSI strings and dTime as a DateTime. The invoker does
        /// no parsing or checks, leaving all interpretation to Add.
        /// </summary>
        public static void Invoke_Add(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string currencyType = __Message.ReadAnsiString("currencyType");
            System.DateTime dTime = __Message.ReadDateTime("dTime");
            string rate = __Message.ReadAnsiString("rate");
            string auditingFlag = __Message.ReadAnsiString("auditingFlag");
            string errMsg;
            bool __result_local = ((IExchangeRateService)__Instance).Add(currencyType, dTime, rate, auditingFlag, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ExchangeRateService", "ExchangeRateService", "Add");
            __Message.WriteBoolean("Result", __result_local);
            __Message.WriteAnsiString("errMsg",errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Reads the same fields as Add, with the record ID first, and passes them through
        /// unchanged to Update.
        /// </summary>
        public static void Invoke_Update(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string ID = __Message.ReadAnsiString("ID");
            string currencyType = __Message.ReadAnsiString("currencyType");
            System.DateTime dTime = __Message.ReadDateTime("dTime");
            string rate = __Message.ReadAnsiString("rate");
            string auditingFlag = __Message.ReadAnsiString("auditingFlag");
            string errMsg;
            bool __result_local = ((IExchangeRateService)__Instance).Update(ID, currencyType, dTime, rate, auditingFlag, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ExchangeRateService", "ExchangeRateService", "Update");
            __Message.WriteBoolean("Result", __result_local);
            __Message.WriteAnsiString("errMsg",errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// The ID arrives as an ANSI string. Only Result and errMsg are returned.
        /// </summary>
        public static void Invoke_Delete(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string ID = __Message.ReadAnsiString("ID");
            string errMsg;
            bool __result_local = ((IExchangeRateService)__Instance).Delete(ID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ExchangeRateService", "ExchangeRateService", "Delete");
            __Message.WriteBoolean("Result", __result_local);
            __Message.WriteAnsiString("errMsg",errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Mirrors Delete in shape: it reads one ID, calls Unauditing, and returns Result and
        /// errMsg.
        /// </summary>
        public static void Invoke_Unauditing(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string ID = __Message.ReadAnsiString("ID");
            string errMsg;
            bool __result_local = ((IExchangeRateService)__Instance).Unauditing(ID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ExchangeRateService", "ExchangeRateService", "Unauditing");
            __Message.WriteBoolean("Result", __result_local);
            __Message.WriteAnsiString("errMsg",errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Two booleans travel back. Result is the method's return value, and isExist is its out
        /// argument, written under its own field name after Result.
        /// </summary>
        public static void Invoke_IsExist(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string currencyType = __Message.ReadAnsiString("currencyType");
            System.DateTime dTime = __Message.ReadDateTime("dTime");
            bool isExist;
            string errMsg;
            bool __result_local = ((IExchangeRateService)__Instance).IsExist(currencyType, dTime, out isExist, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ExchangeRateService", "ExchangeRateService", "IsExist");
            __Message.WriteBoolean("Result", __result_local);
            // isExist is written even when the call reports failure, so the client should check
            // Result before relying on it.
            __Message.WriteBoolean("isExist",isExist);
            __Message.WriteAnsiString("errMsg",errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Like GetExchangeRate, it takes no inputs and returns dataXml and errMsg alongside
        /// Result.
        /// </summary>
        public static void Invoke_GetMoneyType(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string dataXml;
            string errMsg;
            bool __result_local = ((IExchangeRateService)__Instance).GetMoneyType(out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ExchangeRateService", "ExchangeRateService", "GetMoneyType");
            __Message.WriteBoolean("Result", __result_local);
            __Message.WriteAnsiString("dataXml",dataXml);
            __Message.WriteAnsiString("errMsg",errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        
        /// <summary>
        /// Returns the out flag haveAuditing as a second boolean next to Result. As with IsExist,
        /// it is written regardless of the returned result.
        /// </summary>
        public static void Invoke_IsAuditing(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string ID = __Message.ReadAnsiString("ID");
            bool haveAuditing;
            string errMsg;
            bool __result_local = ((IExchangeRateService)__Instance).IsAuditing(ID, out haveAuditing, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ExchangeRateService", "ExchangeRateService", "IsAuditing");
            __Message.WriteBoolean("Result", __result_local);
            __Message.WriteBoolean("haveAuditing",haveAuditing);
            __Message.WriteAnsiString("errMsg",errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Unlike the other invokers, which take IDs as ANSI strings, this one reads the ID as an
        /// Int32 under the key "RateID". A client must write that exact name and type.
        /// </summary>
        public static void Invoke_GetExchenageRateByID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int rateID = __Message.ReadInt32("RateID");
            string dataXml;
            string errMsg;
            // The integer read above is passed straight through to GetExchenageRateByID, with no
            // range check; zero or negative values reach the service as they are.
            bool __result_local = ((IExchangeRateService)__Instance).GetExchenageRateByID(rateID, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ExchangeRateService", "ExchangeRateService", "GetExchenageRateByID");
            __Message.WriteBoolean("Result", __result_local);
            __Message.WriteAnsiString("dataXml",dataXml);
            __Message.WriteAnsiString("errMsg",errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }
    
    //// Activator	
    [RemObjects.SDK.Activator()]
    public class ExchangeRateService_Activator : RemObjects.SDK.Server.ServiceActivator {
        /// <summary>
        /// Each call constructs a new ExchangeRateService. The invokers above then receive that
        /// instance as __Instance and cast it to IExchangeRateService.
        /// </summary>
        public override RemObjects.SDK.IROService CreateInstance() {
			return new ExchangeRateService();
		}
    }
}
