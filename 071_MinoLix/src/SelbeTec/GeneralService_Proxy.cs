/*
 * Client-side proxy for the remote GeneralService interface over RemObjects SDK, plus a small
 * factory. Every call runs the same sequence on the message inherited from Proxy. It initializes a
 * request naming the service, the active interface and the method, then writes parameters by name
 * and finalizes. It then dispatches through the client channel, reads any result and out values by
 * name, and clears the message. Because one message object is reused by every call on a proxy,
 * calls on a single instance must not overlap across threads. Parameter names and string formats
 * written here must match what the server reads.
 */
using System;
using RemObjects.SDK;
using MinoLix.GeneralService;

namespace MinoLix.SelbeTec
{
    /// <summary>
    /// Implements IGeneralService so callers can depend on the interface and obtain instances from
    /// CoGeneralService.Create.
    /// </summary>
    public class GeneralService_Proxy : Proxy, IGeneralService, IROService
    {
        /// <summary>
        /// Builds the proxy from a separate message format and channel, which the base keeps as
        /// __Message and __ClientChannel for every call.
        /// </summary>
        public GeneralService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// Passes an override interface name to the base. Each call sends
        /// __GetActiveInterfaceName() rather than the fixed name returned by __GetInterfaceName.
        /// </summary>
        public GeneralService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Takes the message and channel from an IRemoteService component instead of separate
        /// objects.
        /// </summary>
        public GeneralService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public GeneralService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Supplies the interface name to the base class.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "GeneralService";
        }

        /// <summary>
        /// Sends the user ID as an ANSI string and returns the Boolean Result. Results are read
        /// only after Dispatch, which fills __Message with the server's response.
        /// </summary>
        public virtual bool CheckUserOnline(string AUserID)
        {
            // The service name stays fixed at GeneralService; only the interface name can vary.
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "CheckUserOnline");
            __Message.WriteAnsiString("AUserID", AUserID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            // Clear resets the shared message so the next call starts from an empty request.
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Same as CheckUserOnline, with an application ID sent as a second ANSI string.
        /// </summary>
        public virtual bool ISCheckUserOnline(string AUserID, string AppID)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "ISCheckUserOnline");
            __Message.WriteAnsiString("AUserID", AUserID);
            __Message.WriteAnsiString("AppID", AppID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Takes no parameters, so the request carries only the method name and the reply carries a
        /// Boolean.
        /// </summary>
        public virtual bool CheckExceedMaxUserNumber()
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "CheckExceedMaxUserNumber");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Unlike most calls here, both strings go as wide strings, so the name and APWSMD5 are
        /// sent as Unicode. RetUserName and RetUserID are read after Result, also as wide strings.
        /// </summary>
        public virtual bool LoginNewUser(string AUserLoginName, string APWSMD5, out string RetUserName, out string RetUserID)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "LoginNewUser");
            __Message.WriteWideString("AUserLoginName", AUserLoginName);
            __Message.WriteWideString("APWSMD5", APWSMD5);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            RetUserName = __Message.ReadWideString("RetUserName");
            RetUserID = __Message.ReadWideString("RetUserID");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends user ID, client IP and application GUID. ReletCurrentUserRegister below sends the
        /// same three fields under another method name.
        /// </summary>
        public virtual bool RegisterCurrentUserToServer(string AUSERID, string AClientIP, string APPGUID)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "RegisterCurrentUserToServer");
            __Message.WriteAnsiString("AUSERID", AUSERID);
            __Message.WriteAnsiString("AClientIP", AClientIP);
            __Message.WriteAnsiString("APPGUID", APPGUID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }

        public virtual bool ReletCurrentUserRegister(string AUSERID, string AClientIP, string APPGUID)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "ReletCurrentUserRegister");
            __Message.WriteAnsiString("AUSERID", AUSERID);
            __Message.WriteAnsiString("AClientIP", AClientIP);
            __Message.WriteAnsiString("APPGUID", APPGUID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends only user ID and client IP, without the application GUID that the two calls above
        /// include.
        /// </summary>
        public virtual bool UnRegisterCurrentUserToServer(string AUSERID, string AClientIP)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "UnRegisterCurrentUserToServer");
            __Message.WriteAnsiString("AUSERID", AUSERID);
            __Message.WriteAnsiString("AClientIP", AClientIP);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Returns the server's clock as decoded by ReadDateTime, not the local time.
        /// </summary>
        public virtual DateTime GetServerDateTime()
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "GetServerDateTime");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            DateTime result = __Message.ReadDateTime("Result");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Reads Result as an ANSI string.
        /// </summary>
        public virtual string GetServerVersion()
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "GetServerVersion");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            string result = __Message.ReadAnsiString("Result");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// The GenUserInfoStruct goes through the generic Write with StreamingFormat.Default, which
        /// streams it via its WriteComplex. The other parameters are ANSI strings.
        /// </summary>
        public virtual bool WriteLoginInSysToDatabase(string strAppGuid, GenUserInfoStruct strOperatorInfo, string strclientip, string strComputerName)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "WriteLoginInSysToDatabase");
            __Message.WriteAnsiString("strAppGuid", strAppGuid);
            __Message.Write("strOperatorInfo", strOperatorInfo, typeof(GenUserInfoStruct), StreamingFormat.Default);
            __Message.WriteAnsiString("strclientip", strclientip);
            __Message.WriteAnsiString("strComputerName", strComputerName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Counterpart to WriteLoginInSysToDatabase that sends only the application GUID and the
        /// operator ID.
        /// </summary>
        public virtual bool WriteLoginOffSysToDatabase(string strAppGuid, string strOperatorID)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "WriteLoginOffSysToDatabase");
            __Message.WriteAnsiString("strAppGuid", strAppGuid);
            __Message.WriteAnsiString("strOperatorID", strOperatorID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Like WriteLoginInSysToDatabase, but keyed by a form GUID and form name instead of an
        /// application GUID.
        /// </summary>
        public virtual bool WriteLoginInFormToDatabase(string strFormGuid, string strFormname, GenUserInfoStruct strOperatorInfo, string strclientip, string strComputerName)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "WriteLoginInFormToDatabase");
            __Message.WriteAnsiString("strFormGuid", strFormGuid);
            __Message.WriteAnsiString("strFormname", strFormname);
            __Message.Write("strOperatorInfo", strOperatorInfo, typeof(GenUserInfoStruct), StreamingFormat.Default);
            __Message.WriteAnsiString("strclientip", strclientip);
            __Message.WriteAnsiString("strComputerName", strComputerName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }

        public virtual bool WriteLoginOffFormToDatabase(string strFormGuid, string strOperatorID)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "WriteLoginOffFormToDatabase");
            __Message.WriteAnsiString("strFormGuid", strFormGuid);
            __Message.WriteAnsiString("strOperatorID", strOperatorID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// The only call with no return value: nothing is read after Dispatch, and the message is
        /// cleared straight away.
        /// </summary>
        public virtual void RefurbishCurrentUserRegister(string strUserCode)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "RefurbishCurrentUserRegister");
            __Message.WriteAnsiString("strUserCode", strUserCode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            __Message.Clear();
        }

        /// <summary>
        /// Returns the server's Boolean Result and passes the edition string back through the out
        /// parameter.
        /// </summary>
        public virtual bool GetSoftEdition(out string softEdition)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "GetSoftEdition");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            softEdition = __Message.ReadAnsiString("softEdition");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// The result comes back as a UserLoginState enum read through the generic Read, followed
        /// by user name, user ID and error message. All three out values are read whatever the
        /// state is, so callers should look at the result before relying on them.
        /// </summary>
        public virtual UserLoginState LoginUser(string userLoginName, string APWSMD5, string clientIP, string appGuid, string clientName, out string retUserName, out string retUserId, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "LoginUser");
            __Message.WriteAnsiString("userLoginName", userLoginName);
            __Message.WriteAnsiString("APWSMD5", APWSMD5);
            __Message.WriteAnsiString("clientIP", clientIP);
            __Message.WriteAnsiString("appGuid", appGuid);
            __Message.WriteAnsiString("clientName", clientName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            UserLoginState result = (UserLoginState)__Message.Read("Result", typeof(UserLoginState), StreamingFormat.Default);
            retUserName = __Message.ReadAnsiString("retUserName");
            retUserId = __Message.ReadAnsiString("retUserId");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
    }

    /// <summary>
    /// Factory that hides the proxy type; both overloads return the interface and never set an
    /// override interface name.
    /// </summary>
    public class CoGeneralService
    {
        /// <summary>
        /// Use this overload when the message and channel are built separately.
        /// </summary>
        public static IGeneralService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new GeneralService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Use this overload when an IRemoteService component already holds the message and
        /// channel.
        /// </summary>
        public static IGeneralService Create(IRemoteService aRemoteService)
        {
            return new GeneralService_Proxy(aRemoteService);
        }
    }
}
