/*
 * Gives client code a typed way to call the remote GeneralService through RemObjects SDK.
 * GeneralService_Proxy turns each interface method into one request-reply exchange. It starts a
 * request naming the service and the method, writes the arguments by name, finalizes the request
 * and dispatches it over the client channel. It then reads the result and any out values from the
 * reply before clearing the message. CoGeneralService only wraps the proxy constructors, so
 * callers receive an IGeneralService rather than the concrete proxy type.
 */
using System;
using RemObjects.SDK;
namespace MinoLix.GeneralService
{
  /// <summary>
  /// Every method writes into the inherited __Message, sends it over __ClientChannel and reads the
  /// reply from that same message object. Because all calls reuse the one message, a call's write,
  /// dispatch, read and clear steps must finish before another call starts on the same proxy
  /// instance.
  /// </summary>
  public class GeneralService_Proxy : RemObjects.SDK.Proxy, IGeneralService
  {
    #region Construction
    /// <summary>
    /// The constructors differ only in whether the message and channel come directly or from an
    /// IRemoteService, and whether an aOverrideInterfaceName is handed to the base Proxy.
    /// </summary>
    public GeneralService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel){}
    public GeneralService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName){}
    public GeneralService_Proxy(RemObjects.SDK.IRemoteService aRemoteService ) : base(aRemoteService){}
    public GeneralService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, String aOverrideInterfaceName ) : base(aRemoteService, aOverrideInterfaceName){}
    /// <summary>
    /// This is the default interface name. Requests use __GetActiveInterfaceName, which can differ
    /// from it when an override name was supplied, while the service name argument stays the
    /// literal "GeneralService".
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "GeneralService";
    }
    #endregion
    /// <summary>
    /// Arguments must be written with the names and string encodings the server expects. The enum
    /// EditType is streamed together with its type so it can be encoded as that enum.
    /// </summary>
    public virtual bool WriteEMSessionXML(string EMGUID, string SessionXMLValue, EMSessionManagerType EditType, out string ErrorInfo)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "WriteEMSessionXML");
      __Message.WriteAnsiString("EMGUID", EMGUID);
      __Message.WriteAnsiString("SessionXMLValue", SessionXMLValue);
      __Message.Write("EditType", EditType, typeof(EMSessionManagerType), RemObjects.SDK.StreamingFormat.Default);
      __Message.FinalizeMessage();
      // Dispatch sends the request, and afterwards the same __Message holds the reply, so every
      // read below must come after it.
      __ClientChannel.Dispatch(__Message);
      // Every method here reads the result first and then each out parameter in declaration order.
      bool __Result = __Message.ReadBoolean("Result");
      ErrorInfo = __Message.ReadAnsiString("ErrorInfo");
      // Clear empties the message so the next call on this proxy starts from a fresh request. It
      // runs only after every reply value has been copied out.
      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// Only EMGUID goes out. ErrorInfo and outSessionXML are both filled from the reply, after
    /// Result.
    /// </summary>
    public virtual bool ReadEMSessionXML(string EMGUID, out string ErrorInfo, out string outSessionXML)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "ReadEMSessionXML");
      __Message.WriteAnsiString("EMGUID", EMGUID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      ErrorInfo = __Message.ReadAnsiString("ErrorInfo");
      outSessionXML = __Message.ReadAnsiString("outSessionXML");
      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// CheckUserOnline and ISCheckUserOnline return only the server's boolean, and the second one
    /// also sends AppID.
    /// </summary>
    public virtual bool CheckUserOnline(string AUserID)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "CheckUserOnline");
      __Message.WriteAnsiString("AUserID", AUserID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __Result;
    }

    public virtual bool ISCheckUserOnline(string AUserID, string AppID)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "ISCheckUserOnline");
      __Message.WriteAnsiString("AUserID", AUserID);
      __Message.WriteAnsiString("AppID", AppID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// It takes no arguments, so the request carries only the service, interface and method names.
    /// </summary>
    public virtual bool CheckExceedMaxUserNumber()
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "CheckExceedMaxUserNumber");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// LoginNewUser is the only method here that writes and reads wide strings, and every other
    /// string travels as an ANSI string. Changing an encoding on this side therefore needs the same
    /// change on the server.
    /// </summary>
    public virtual bool LoginNewUser(string AUserLoginName, string APWSMD5, out string RetUserName, out string RetUserID)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "LoginNewUser");
      __Message.WriteWideString("AUserLoginName", AUserLoginName);
      __Message.WriteWideString("APWSMD5", APWSMD5);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      RetUserName = __Message.ReadWideString("RetUserName");
      RetUserID = __Message.ReadWideString("RetUserID");
      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// Register, relet and unregister all send the user id and client IP, with APPGUID added for
    /// the first two. Each returns the server's boolean.
    /// </summary>
    public virtual bool RegisterCurrentUserToServer(string AUSERID, string AClientIP, string APPGUID)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "RegisterCurrentUserToServer");
      __Message.WriteAnsiString("AUSERID", AUSERID);
      __Message.WriteAnsiString("AClientIP", AClientIP);
      __Message.WriteAnsiString("APPGUID", APPGUID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __Result;
    }

    public virtual bool ReletCurrentUserRegister(string AUSERID, string AClientIP, string APPGUID)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "ReletCurrentUserRegister");
      __Message.WriteAnsiString("AUSERID", AUSERID);
      __Message.WriteAnsiString("AClientIP", AClientIP);
      __Message.WriteAnsiString("APPGUID", APPGUID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __Result;
    }

    public virtual bool UnRegisterCurrentUserToServer(string AUSERID, string AClientIP)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "UnRegisterCurrentUserToServer");
      __Message.WriteAnsiString("AUSERID", AUSERID);
      __Message.WriteAnsiString("AClientIP", AClientIP);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// The DateTime is read from the reply, so it reflects the server's clock rather than this
    /// machine's.
    /// </summary>
    public virtual System.DateTime GetServerDateTime()
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "GetServerDateTime");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      System.DateTime __Result = __Message.ReadDateTime("Result");
      __Message.Clear();
      return __Result;
    }

    public virtual string GetServerVersion()
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "GetServerVersion");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      string __Result = __Message.ReadAnsiString("Result");
      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// The login-in and login-off writers come in pairs, one pair for the system and one for a
    /// form. The off variants send only the guid and the operator id.
    /// </summary>
    public virtual bool WriteLoginInSysToDatabase(string strAppGuid, string strOperatorID, string strOperatorname, string strclientip, string strComputerName)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "WriteLoginInSysToDatabase");
      __Message.WriteAnsiString("strAppGuid", strAppGuid);
      __Message.WriteAnsiString("strOperatorID", strOperatorID);
      __Message.WriteAnsiString("strOperatorname", strOperatorname);
      __Message.WriteAnsiString("strclientip", strclientip);
      __Message.WriteAnsiString("strComputerName", strComputerName);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __Result;
    }

    public virtual bool WriteLoginOffSysToDatabase(string strAppGuid, string strOperatorID)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "WriteLoginOffSysToDatabase");
      __Message.WriteAnsiString("strAppGuid", strAppGuid);
      __Message.WriteAnsiString("strOperatorID", strOperatorID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __Result;
    }

    public virtual bool WriteLoginInFormToDatabase(string strFormGuid, string strFormname, string strOperatorID, string strclientip, string strComputerName)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "WriteLoginInFormToDatabase");
      __Message.WriteAnsiString("strFormGuid", strFormGuid);
      __Message.WriteAnsiString("strFormname", strFormname);
      __Message.WriteAnsiString("strOperatorID", strOperatorID);
      __Message.WriteAnsiString("strclientip", strclientip);
      __Message.WriteAnsiString("strComputerName", strComputerName);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __Result;
    }

    public virtual bool WriteLoginOffFormToDatabase(string strFormGuid, string strOperatorID)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "WriteLoginOffFormToDatabase");
      __Message.WriteAnsiString("strFormGuid", strFormGuid);
      __Message.WriteAnsiString("strOperatorID", strOperatorID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// This method returns void, yet it still dispatches before clearing. Nothing is read from the
    /// reply.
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
    /// It sends no arguments and returns both a flag and the edition text from the reply.
    /// </summary>
    public virtual bool GetSoftEdition(out string softEdition)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "GeneralService", __GetActiveInterfaceName(), "GetSoftEdition");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __Result = __Message.ReadBoolean("Result");
      softEdition = __Message.ReadAnsiString("softEdition");
      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// The UserLoginState result is read as an object and cast back to the enum. retUserName,
    /// retUserId and errMsg follow it from the reply.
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
      UserLoginState __Result = (UserLoginState)__Message.Read("Result", typeof(UserLoginState), RemObjects.SDK.StreamingFormat.Default);
      retUserName = __Message.ReadAnsiString("retUserName");
      retUserId = __Message.ReadAnsiString("retUserId");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }

  }

  /// <summary>
  /// Its overloads mirror the two proxy constructors that take no override name, and both return
  /// the interface type.
  /// </summary>
  public class CoGeneralService
  {
    public static IGeneralService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new GeneralService_Proxy(aMessage, aClientChannel);
    }
    public static IGeneralService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new GeneralService_Proxy(aRemoteService);
    }
  }
}
