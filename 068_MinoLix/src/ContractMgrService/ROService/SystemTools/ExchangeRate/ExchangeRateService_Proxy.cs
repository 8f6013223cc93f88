/*
 * Client-side proxy for the remote exchange-rate service. Each interface method becomes a
 * RemObjects SDK request message, goes out over a client channel, and its reply is read back into
 * the return value and out parameters. Every method runs the same sequence on the message held by
 * the base Proxy: initialize the request with service, active interface and method name, write the
 * inputs by name, finalize, dispatch, read "Result" and the out values by name, then clear.
 * CoExchangeRateService wraps two of the constructors so callers receive the interface type rather
 * than the proxy class.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace ContractMgrService.ROService.SystemTools.ExchangeRate
{
    /// <summary>
    /// Every method returns the boolean read from the reply's "Result" field. It fills errMsg from
    /// the reply whatever that result is.
    /// </summary>
    public class ExchangeRateService_Proxy : Proxy, IExchangeRateService, IROService
    {
        /// <summary>
        /// Message and channel come either directly or from an IRemoteService. All four overloads
        /// only hand their arguments to the base Proxy.
        /// </summary>
        public ExchangeRateService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) 
        { }
        public ExchangeRateService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) 
        { }
        public ExchangeRateService_Proxy(IRemoteService aRemoteService) : base(aRemoteService) 
        { }
        public ExchangeRateService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) 
        { }

        /// <summary>
        /// The same literal is also written as the service name in every request below, so a rename
        /// has to be made in all of these places.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "ExchangeRateService";
        }

        public virtual bool GetExchangeRate(out System.String dataXml, out System.String errMsg)
        {
            // Starts a new request addressed by service name, the active interface name from the
            // base class, and the method name. No inputs follow for this call.
            __Message.InitializeRequestMessage(__ClientChannel, "ExchangeRateService", __GetActiveInterfaceName(), "GetExchangeRate");
            __Message.FinalizeMessage();
            // After Dispatch the reply is read from the same message object, which is why the
            // reads below use __Message again.
            this.__ClientChannel.Dispatch(__Message);
            // Reply fields are read by the names they were written under. "Result" carries the
            // method's return value.
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Outputs are copied into locals and out parameters first, then the shared message is
            // cleared before the next call uses it.
            __Message.Clear();
            return __result;
        }

        public virtual bool Add(System.String currencyType, System.DateTime dTime, System.String rate, System.String auditingFlag, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ExchangeRateService", __GetActiveInterfaceName(), "Add");
            __Message.WriteAnsiString("currencyType", currencyType);
            // The date travels as a DateTime field, while rate and the flags go as ANSI strings.
            // The rate is therefore sent exactly as the caller formatted it.
            __Message.WriteDateTime("dTime", dTime);
            __Message.WriteAnsiString("rate", rate);
            __Message.WriteAnsiString("auditingFlag", auditingFlag);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Same fields as Add, with the record ID written first. ID is sent as a string here,
        /// though GetExchenageRateByID takes an Int32.
        /// </summary>
        public virtual bool Update(System.String ID, System.String currencyType, System.DateTime dTime, System.String rate, System.String auditingFlag, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ExchangeRateService", __GetActiveInterfaceName(), "Update");
            __Message.WriteAnsiString("ID", ID);
            __Message.WriteAnsiString("currencyType", currencyType);
            __Message.WriteDateTime("dTime", dTime);
            __Message.WriteAnsiString("rate", rate);
            __Message.WriteAnsiString("auditingFlag", auditingFlag);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Delete and Unauditing send only the ID and read back just the result and errMsg.
        /// </summary>
        public virtual bool Delete(System.String ID, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ExchangeRateService", __GetActiveInterfaceName(), "Delete");
            __Message.WriteAnsiString("ID", ID);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual bool Unauditing(System.String ID, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ExchangeRateService", __GetActiveInterfaceName(), "Unauditing");
            __Message.WriteAnsiString("ID", ID);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Two booleans come back, read in order before errMsg: "Result" as the return value and
        /// "isExist" through an out parameter.
        /// </summary>
        public virtual bool IsExist(System.String currencyType, System.DateTime dTime, out System.Boolean isExist, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ExchangeRateService", __GetActiveInterfaceName(), "IsExist");
            __Message.WriteAnsiString("currencyType", currencyType);
            __Message.WriteDateTime("dTime", dTime);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            isExist = __Message.ReadBoolean("isExist");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Like GetExchangeRate, this writes no inputs and reads back dataXml and errMsg.
        /// </summary>
        public virtual bool GetMoneyType(out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ExchangeRateService", __GetActiveInterfaceName(), "GetMoneyType");
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Mirrors IsExist: the ID goes out, and "haveAuditing" comes back through an out parameter
        /// beside the result.
        /// </summary>
        public virtual bool IsAuditing(System.String ID, out System.Boolean haveAuditing, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ExchangeRateService", __GetActiveInterfaceName(), "IsAuditing");
            __Message.WriteAnsiString("ID", ID);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            haveAuditing = __Message.ReadBoolean("haveAuditing");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// The only call that writes an integer argument. RateID goes out as Int32 and the record
        /// comes back in dataXml.
        /// </summary>
        public virtual bool GetExchenageRateByID(Int32 RateID, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ExchangeRateService", __GetActiveInterfaceName(), "GetExchenageRateByID");
            __Message.WriteInt32("RateID", RateID);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

    }

	/// <summary>
	/// Exposes only the interface type and offers the message/channel and IRemoteService forms. It
	/// does not offer the interface-name override forms.
	/// </summary>
	public class CoExchangeRateService
	{
	    public static IExchangeRateService Create(IMessage aMessage, IClientChannel aClientChannel)
	    {
	        return new ExchangeRateService_Proxy(aMessage, aClientChannel);
	    }
	    public static IExchangeRateService Create(IRemoteService aRemoteService)
	    {
	        return new ExchangeRateService_Proxy(aRemoteService);
	    }

	    }
}
