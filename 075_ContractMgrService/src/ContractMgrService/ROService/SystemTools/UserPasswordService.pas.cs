  /*
   * Client-side proxy for the remote UserPasswordService: each method packs its arguments into a
   * RemObjects message, sends it over the client channel and unpacks the reply. Every call follows
   * the same order: InitializeRequestMessage, writes, FinalizeMessage, Dispatch, reads, then
   * Clear, so the one __Message can serve the next call. CoUserPasswordService gives callers the
   * interface without naming the proxy class.
   */
  namespace ContractMgrService.ROService.SystemTools
  {
    using RemObjects.SDK;

    public class UserPasswordService_Proxy : Proxy, IUserPasswordService, IROService 
    {
      public UserPasswordService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
          base(aMessage, aClientChannel)
      {
      }

      public UserPasswordService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
      : base(aMessage, aClientChannel, aOverrideInterfaceName)
      {
      }

      public UserPasswordService_Proxy(IRemoteService aRemoteService) : 
          base(aRemoteService)
      {
      }

      public UserPasswordService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
          base(aRemoteService, aOverrideInterfaceName)
      {
      }

      protected override string __GetInterfaceName()
      {
        return "UserPasswordService";
      }

      public virtual bool GetLoginName(string userId, out string loginName, out string errMsg)
      {
        // The name arguments must match what the server registers; here UserPassword is passed
        // with the active interface name and the method name GetLoginName.
        __Message.InitializeRequestMessage(__ClientChannel, "UserPassword", this.__GetActiveInterfaceName(), "GetLoginName");
        // Parameters are written by name as Ansi strings, under the same names the server side
        // expects.
        __Message.WriteAnsiString("userId", userId);
        __Message.FinalizeMessage();
        // Dispatch sends the request and leaves the reply in __Message, so the reads below see the
        // server's answer.
        __ClientChannel.Dispatch(__Message);
        // The bool under Result is read first, then each out parameter by the name the server
        // wrote it under.
        bool __result = __Message.ReadBoolean("Result");
        loginName = __Message.ReadAnsiString("loginName");
        errMsg = __Message.ReadAnsiString("errMsg");
        // Clear resets the shared message for the next call on this proxy.
        __Message.Clear();
        return __result;
      }

      public virtual bool ValidateLoginNameRepeat(string userId, string loginName, out string errMsg)
      {
        __Message.InitializeRequestMessage(__ClientChannel, "UserPassword", this.__GetActiveInterfaceName(), "ValidateLoginNameRepeat");
        __Message.WriteAnsiString("userId", userId);
        __Message.WriteAnsiString("loginName", loginName);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");
        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }

      public virtual bool GetPassWordByUserID(string userId, out string Password, out string errMsg)
      {
        __Message.InitializeRequestMessage(__ClientChannel, "UserPassword", this.__GetActiveInterfaceName(), "GetPassWordByUserID");
        __Message.WriteAnsiString("userId", userId);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");
        Password = __Message.ReadAnsiString("Password");
        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }

      /// <summary>
      /// Writes password, loginName and userID in this order; only the bool Result and errMsg come
      /// back.
      /// </summary>
      public virtual bool UpdatePassWord(string password, string loginName, string userID, out string errMsg)
      {
        __Message.InitializeRequestMessage(__ClientChannel, "UserPassword", this.__GetActiveInterfaceName(), "UpdatePassWord");
        __Message.WriteAnsiString("password", password);
        __Message.WriteAnsiString("loginName", loginName);
        __Message.WriteAnsiString("userID", userID);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");
        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }
    }

    /// <summary>
    /// Factory whose two Create overloads map to the two proxy constructors that take no override
    /// interface name, returning the proxy typed as IUserPasswordService.
    /// </summary>
    public class CoUserPasswordService
    {
        public static IUserPasswordService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
          return new UserPasswordService_Proxy(aMessage, aClientChannel);
        }
        
        public static IUserPasswordService Create(IRemoteService aRemoteService)
        {
          return new UserPasswordService_Proxy(aRemoteService);
        }
    }
  } 
