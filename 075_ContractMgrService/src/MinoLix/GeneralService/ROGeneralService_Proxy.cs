using System;
#pragma warning disable 1591

namespace MinoLix.GeneralService
{
  // ProxyImplementation

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("RemObjects(R) Data Abstract Code Generator", "11.5.2016.5003")]
  [System.ComponentModel.DesignerCategoryAttribute("Code")]
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public class GeneralService_Proxy : RemObjects.SDK.Proxy, MinoLix.GeneralService.IGeneralService, RemObjects.SDK.IROService
  {
    public GeneralService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel)
    {
    }

    public GeneralService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }

    public GeneralService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
        base(aRemoteService)
    {
    }

    public GeneralService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName)
    {
    }

    protected override string __GetInterfaceName()
    {
      return "GeneralService";
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool WriteEMSessionXML(string EMGUID, string SessionXMLValue, MinoLix.GeneralService.EMSessionManagerType EditType, out string ErrorInfo)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "WriteEMSessionXML");
      this.__Message.WriteAnsiString("EMGUID", EMGUID);
      this.__Message.WriteAnsiString("SessionXMLValue", SessionXMLValue);
      this.__Message.Write("EditType", ((object)(EditType)), typeof(MinoLix.GeneralService.EMSessionManagerType), RemObjects.SDK.StreamingFormat.Native);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      ErrorInfo = this.__Message.ReadAnsiString("ErrorInfo");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool ReadEMSessionXML(string EMGUID, out string ErrorInfo, out string outSessionXML)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "ReadEMSessionXML");
      this.__Message.WriteAnsiString("EMGUID", EMGUID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      ErrorInfo = this.__Message.ReadAnsiString("ErrorInfo");
      outSessionXML = this.__Message.ReadAnsiString("outSessionXML");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool CheckUserOnline(string AUserID)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "CheckUserOnline");
      this.__Message.WriteAnsiString("AUserID", AUserID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool ISCheckUserOnline(string AUserID, string AppID)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "ISCheckUserOnline");
      this.__Message.WriteAnsiString("AUserID", AUserID);
      this.__Message.WriteAnsiString("AppID", AppID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool CheckExceedMaxUserNumber()
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "CheckExceedMaxUserNumber");
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool LoginNewUser(string AUserLoginName, string APWSMD5, out string RetUserName, out string RetUserID)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "LoginNewUser");
      this.__Message.WriteWideString("AUserLoginName", AUserLoginName);
      this.__Message.WriteWideString("APWSMD5", APWSMD5);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      RetUserName = this.__Message.ReadWideString("RetUserName");
      RetUserID = this.__Message.ReadWideString("RetUserID");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool RegisterCurrentUserToServer(string AUSERID, string AClientIP, string APPGUID)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "RegisterCurrentUserToServer");
      this.__Message.WriteAnsiString("AUSERID", AUSERID);
      this.__Message.WriteAnsiString("AClientIP", AClientIP);
      this.__Message.WriteAnsiString("APPGUID", APPGUID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool ReletCurrentUserRegister(string AUSERID, string AClientIP, string APPGUID)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "ReletCurrentUserRegister");
      this.__Message.WriteAnsiString("AUSERID", AUSERID);
      this.__Message.WriteAnsiString("AClientIP", AClientIP);
      this.__Message.WriteAnsiString("APPGUID", APPGUID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool UnRegisterCurrentUserToServer(string AUSERID, string AClientIP)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "UnRegisterCurrentUserToServer");
      this.__Message.WriteAnsiString("AUSERID", AUSERID);
      this.__Message.WriteAnsiString("AClientIP", AClientIP);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual System.DateTime GetServerDateTime()
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "GetServerDateTime");
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      System.DateTime __result = this.__Message.ReadDateTime("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual string GetServerVersion()
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "GetServerVersion");
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      string __result = this.__Message.ReadAnsiString("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool WriteLoginInSysToDatabase(string strAppGuid, string strOperatorID, string strOperatorname, string strclientip, string strComputerName)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "WriteLoginInSysToDatabase");
      this.__Message.WriteAnsiString("strAppGuid", strAppGuid);
      this.__Message.WriteAnsiString("strOperatorID", strOperatorID);
      this.__Message.WriteAnsiString("strOperatorname", strOperatorname);
      this.__Message.WriteAnsiString("strclientip", strclientip);
      this.__Message.WriteAnsiString("strComputerName", strComputerName);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool WriteLoginOffSysToDatabase(string strAppGuid, string strOperatorID)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "WriteLoginOffSysToDatabase");
      this.__Message.WriteAnsiString("strAppGuid", strAppGuid);
      this.__Message.WriteAnsiString("strOperatorID", strOperatorID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool WriteLoginInFormToDatabase(string strFormGuid, string strFormname, string strOperatorID, string strclientip, string strComputerName)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "WriteLoginInFormToDatabase");
      this.__Message.WriteAnsiString("strFormGuid", strFormGuid);
      this.__Message.WriteAnsiString("strFormname", strFormname);
      this.__Message.WriteAnsiString("strOperatorID", strOperatorID);
      this.__Message.WriteAnsiString("strclientip", strclientip);
      this.__Message.WriteAnsiString("strComputerName", strComputerName);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool WriteLoginOffFormToDatabase(string strFormGuid, string strOperatorID)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "WriteLoginOffFormToDatabase");
      this.__Message.WriteAnsiString("strFormGuid", strFormGuid);
      this.__Message.WriteAnsiString("strOperatorID", strOperatorID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual void RefurbishCurrentUserRegister(string strUserCode)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "RefurbishCurrentUserRegister");
      this.__Message.WriteAnsiString("strUserCode", strUserCode);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      this.__Message.Clear();
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual bool GetSoftEdition(out string softEdition)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "GetSoftEdition");
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      softEdition = this.__Message.ReadAnsiString("softEdition");
      this.__Message.Clear();
      return __result;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    public virtual MinoLix.GeneralService.UserLoginState LoginUser(string userLoginName, string APWSMD5, string clientIP, string appGuid, string clientName, out string retUserName, out string retUserId, out string errMsg)
    {
      this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "GeneralService", this.__GetActiveInterfaceName(), "LoginUser");
      this.__Message.WriteAnsiString("userLoginName", userLoginName);
      this.__Message.WriteAnsiString("APWSMD5", APWSMD5);
      this.__Message.WriteAnsiString("clientIP", clientIP);
      this.__Message.WriteAnsiString("appGuid", appGuid);
      this.__Message.WriteAnsiString("clientName", clientName);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      MinoLix.GeneralService.UserLoginState __result = ((MinoLix.GeneralService.UserLoginState)(this.__Message.Read("Result", typeof(MinoLix.GeneralService.UserLoginState), RemObjects.SDK.StreamingFormat.Native)));
      retUserName = this.__Message.ReadAnsiString("retUserName");
      retUserId = this.__Message.ReadAnsiString("retUserId");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }
  }

  /// <summary>For internal use only.
  /// Instantiates GeneralService, and provides the relevant methods for the IGeneralService service.
  /// Do not use, use either <see cref="IGeneralService">MinoLix.GeneralService.IGeneralService</see> interface, or <see cref="GeneralService_Proxy">MinoLix.GeneralService.GeneralService_Proxy</see> directly.</summary>
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("RemObjects(R) Data Abstract Code Generator", "11.5.2016.5003")]
  [System.ComponentModel.DesignerCategoryAttribute("Code")]
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public class CoGeneralService
  {
    /// <summary>For internal use only.
    /// Instantiates GeneralService, and provides the relevant methods for the IGeneralService service.
    /// Do not use, use either <see cref="IGeneralService">MinoLix.GeneralService.IGeneralService</see> interface, or <see cref="GeneralService_Proxy">MinoLix.GeneralService.GeneralService_Proxy</see> directly.</summary>
    public static MinoLix.GeneralService.IGeneralService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new MinoLix.GeneralService.GeneralService_Proxy(aMessage, aClientChannel);
    }

    /// <summary>For internal use only.
    /// Instantiates GeneralService, and provides the relevant methods for the IGeneralService service.
    /// Do not use, use either <see cref="IGeneralService">MinoLix.GeneralService.IGeneralService</see> interface, or <see cref="GeneralService_Proxy">MinoLix.GeneralService.GeneralService_Proxy</see> directly.</summary>
    public static MinoLix.GeneralService.IGeneralService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new MinoLix.GeneralService.GeneralService_Proxy(aRemoteService);
    }
  }
}
#pragma warning restore 1591
