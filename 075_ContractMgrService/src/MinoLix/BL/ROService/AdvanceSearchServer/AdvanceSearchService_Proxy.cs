#pragma warning disable 1591

namespace MinoLix.BL.ROService.AdvanceSearchServer {
  using System;
  using RemObjects.SDK;
  
  /// <summary>
  /// Client Proxy for service AdvanceSearchService
  /// </summary>
  public class AdvanceSearchService_Proxy : RemObjects.SDK.Proxy, IAdvanceSearchService, RemObjects.SDK.IROService {
    /// <summary>
    /// <para>
    /// Initializes a new instance of <c>AdvanceSearchService_Proxy</c>.
    /// </para>
    /// </summary>
    /// <param name="aMessage">
    /// This parameter receives an instance of a class which implements the <see cref="IMessage"/> interface(e.g. <see cref="BinMessage"/>).
    /// Pass a specific message instance here is in case the client requires a specific message format and/or
    /// want message customizations to apply. Normally a default message instance would be used, however.
    /// </param>
    /// <param name="aClientChannel">
    /// This parameter receives an instance of a class which implements the <see cref="IClientChannel"/> interface(e.g. TransportIndependentClientChannel).
    /// Pass a specific channel instance here is in case the client requires a specific transport - which also requires a matching server transport.
    /// TCP channel is supported along with many others.
    /// </param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public AdvanceSearchService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
            base(aMessage, aClientChannel) {
    }
    
    /// <summary>
    /// <para>
    /// Initializes a new instance of <c>AdvanceSearchService_Proxy</c>.
    /// </para>
    /// </summary>
    /// <param name="aMessage">
    /// This parameter receives an instance of a class which implements the <see cref="IMessage"/> interface(e.g. <see cref="BinMessage"/>).
    /// Pass a specific message instance here is in case the client requires a specific message format and/or
    /// want message customizations to apply. Normally a default message instance would be used, however.
    /// </param>
    /// <param name="aClientChannel">
    /// This parameter receives an instance of a class which implements the <see cref="IClientChannel"/> interface(e.g. TransportIndependentClientChannel).
    /// Pass a specific channel instance here is in case the client requires a specific transport - which also requires a matching server transport.
    /// TCP channel is supported along with many others.
    /// </param>
    /// <param name="aOverrideInterfaceName">
    /// This parameter is usually an empty string; however, it can be set to an alternate
    /// interface name for the service.  Doing so will cause the server to return an error
    /// if the server implementation of IAdvanceSearchService has not also
    /// been named differently.
    /// </param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public AdvanceSearchService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
            base(aMessage, aClientChannel, aOverrideInterfaceName) {
    }
    
    /// <summary>
    /// <para>
    /// Initializes a new instance of <c>AdvanceSearchService_Proxy</c>.
    /// </para>
    ///<para>
    /// This overloaded instantiator should be called by internal routines when creating
    /// a specific instance of the service proxy, and is not intended for use by user
    /// code.
    /// </para>
    /// </summary>
    /// <param name="aRemoteService">
    /// This parameter receives an instance of a class which implements the <see cref="IRemoteService"/> interface.
    /// Pass an instance of RemoteService class from generated proxy like <c>DataSnap_Proxy</c>.
    /// </param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public AdvanceSearchService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
            base(aRemoteService) {
    }
    
    /// <summary>
    /// <para>
    /// Initializes a new instance of <c>AdvanceSearchService_Proxy</c>.
    /// </para>
    ///<para>
    /// This overloaded instantiator should be called by internal routines when creating
    /// a specific instance of the service proxy, and is not intended for use by user
    /// code.
    /// </para>
    /// </summary>
    /// <param name="aRemoteService">
    /// This parameter receives an instance of a class which implements the <see cref="IRemoteService"/> interface.
    /// Pass an instance of RemoteService class from generated proxy like <c>DataSnap_Proxy</c>.
    /// </param>
    /// <param name="aOverrideInterfaceName">
    /// This parameter is usually an empty string; however, it can be set to an alternate
    /// interface name for the service.  Doing so will cause the server to return an error
    /// if the server implementation of IAdvanceSearchService has not also
    /// been named differently.
    /// </param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public AdvanceSearchService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
            base(aRemoteService, aOverrideInterfaceName) {
    }
    
    /// <summary>
    /// This function is for internal use only. Please do not use.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName() {
            return "AdvanceSearchService";
        }
    
    /// <summary>
    /// <para>
    /// The actual proxy method <c>Add</c>.
    /// </para>
    /// <para>
    /// In addition to normal operation, and other errors, this may function may raise a
    /// <see cref="RemObjects.SDK.EAccessViolation"/> exception, if the current user
    /// does not have permission to run the service method.
    /// </para>
    /// </summary>
    /// <param name="code">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="userId">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="methodName">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="description">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="searchCondition">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="orderSetting">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="isOpen">This parameter receives a value of type <c>Boolean</c>.</param>
    /// <param name="tableName">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="chkcommonUse">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="errMsg">This parameter is an <c>out</c> parameter, and receives a value of type <c>String</c>.
    /// Errors are returned to the caller as Exceptions.</param>
    /// <returns>This function returns a value of type <c>Boolean</c></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool Add(string code, string userId, string methodName, string description, string searchCondition, string orderSetting, bool isOpen, string tableName, string chkcommonUse, out string errMsg) {
            // The call name "Add" and the interface name must match the server's registered
            // method, or dispatch fails on the server side.
            __Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(__ClientChannel)), "AdvanceSearchService", __GetActiveInterfaceName(), "Add");
            // Parameters are written in the order the server reads them; reordering or renaming
            // any WriteAnsiString breaks the wire contract.
            __Message.WriteAnsiString("code", code);
            __Message.WriteAnsiString("userId", userId);
            __Message.WriteAnsiString("methodName", methodName);
            __Message.WriteAnsiString("description", description);
            __Message.WriteAnsiString("searchCondition", searchCondition);
            __Message.WriteAnsiString("orderSetting", orderSetting);
            // isOpen travels as a boolean, while chkcommonUse below travels as a string and is
            // parsed with bool.Parse on the server, so it must be "True" or "False".
            __Message.WriteBoolean("isOpen", isOpen);
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("chkcommonUse", chkcommonUse);
            // FinalizeMessage must come after every write and before Dispatch; anything written
            // later is not sent.
            __Message.FinalizeMessage();
            // Dispatch blocks until the response arrives and refills the same message object with
            // the reply.
            __ClientChannel.Dispatch(__Message);
            // The result is read before errMsg because response fields are read in the order the
            // server wrote them.
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clear resets the shared message so the next call on this proxy starts from an empty
            // request.
            __Message.Clear();
            return __result;
        }
    
    /// <summary>
    /// <para>
    /// The actual proxy method <c>Del</c>.
    /// </para>
    /// <para>
    /// In addition to normal operation, and other errors, this may function may raise a
    /// <see cref="RemObjects.SDK.EAccessViolation"/> exception, if the current user
    /// does not have permission to run the service method.
    /// </para>
    /// </summary>
    /// <param name="code">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="errMsg">This parameter is an <c>out</c> parameter, and receives a value of type <c>String</c>.
    /// Errors are returned to the caller as Exceptions.</param>
    /// <returns>This function returns a value of type <c>Boolean</c></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool Del(string code, out string errMsg) {
            // Only the scheme code is sent; the server deletes every row whose code matches.
            __Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(__ClientChannel)), "AdvanceSearchService", __GetActiveInterfaceName(), "Del");
            __Message.WriteAnsiString("code", code);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    
    /// <summary>
    /// <para>
    /// The actual proxy method <c>Update</c>.
    /// </para>
    /// <para>
    /// In addition to normal operation, and other errors, this may function may raise a
    /// <see cref="RemObjects.SDK.EAccessViolation"/> exception, if the current user
    /// does not have permission to run the service method.
    /// </para>
    /// </summary>
    /// <param name="code">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="methodName">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="description">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="isOpen">This parameter receives a value of type <c>Boolean</c>.</param>
    /// <param name="chkcommonUse">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="errMsg">This parameter is an <c>out</c> parameter, and receives a value of type <c>String</c>.
    /// Errors are returned to the caller as Exceptions.</param>
    /// <returns>This function returns a value of type <c>Boolean</c></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool Update(string code, string methodName, string description, bool isOpen, string chkcommonUse, out string errMsg) {
            // Update sends neither userId nor tableName, so ownership and target table of a scheme
            // stay as Add stored them.
            __Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(__ClientChannel)), "AdvanceSearchService", __GetActiveInterfaceName(), "Update");
            __Message.WriteAnsiString("code", code);
            __Message.WriteAnsiString("methodName", methodName);
            __Message.WriteAnsiString("description", description);
            __Message.WriteBoolean("isOpen", isOpen);
            // As in Add, chkcommonUse must be a string that bool.Parse accepts.
            __Message.WriteAnsiString("chkcommonUse", chkcommonUse);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    
    /// <summary>
    /// <para>
    /// The actual proxy method <c>GetDetailMethod</c>.
    /// </para>
    /// <para>
    /// In addition to normal operation, and other errors, this may function may raise a
    /// <see cref="RemObjects.SDK.EAccessViolation"/> exception, if the current user
    /// does not have permission to run the service method.
    /// </para>
    /// </summary>
    /// <param name="code">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="dataXml">This parameter is an <c>out</c> parameter, and receives a value of type <c>String</c>.
    /// Errors are returned to the caller as Exceptions.</param>
    /// <param name="errMsg">This parameter is an <c>out</c> parameter, and receives a value of type <c>String</c>.
    /// Errors are returned to the caller as Exceptions.</param>
    /// <returns>This function returns a value of type <c>Boolean</c></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetDetailMethod(string code, out string dataXml, out string errMsg) {
            // dataXml carries the whole scheme row as XML text; a false result means errMsg holds
            // the reason.
            __Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(__ClientChannel)), "AdvanceSearchService", __GetActiveInterfaceName(), "GetDetailMethod");
            __Message.WriteAnsiString("code", code);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            // dataXml is read before errMsg, matching the order the server writes the out
            // parameters.
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    
    /// <summary>
    /// <para>
    /// The actual proxy method <c>GetDetailOpenMethod</c>.
    /// </para>
    /// <para>
    /// In addition to normal operation, and other errors, this may function may raise a
    /// <see cref="RemObjects.SDK.EAccessViolation"/> exception, if the current user
    /// does not have permission to run the service method.
    /// </para>
    /// </summary>
    /// <param name="code">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="methodName">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="isOpen">This parameter receives a value of type <c>Boolean</c>.</param>
    /// <param name="dataXml">This parameter is an <c>out</c> parameter, and receives a value of type <c>String</c>.
    /// Errors are returned to the caller as Exceptions.</param>
    /// <param name="errMsg">This parameter is an <c>out</c> parameter, and receives a value of type <c>String</c>.
    /// Errors are returned to the caller as Exceptions.</param>
    /// <returns>This function returns a value of type <c>Boolean</c></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetDetailOpenMethod(string code, string methodName, bool isOpen, out string dataXml, out string errMsg) {
            // All three values must match for a row to come back: code, scheme name and the public
            // flag.
            __Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(__ClientChannel)), "AdvanceSearchService", __GetActiveInterfaceName(), "GetDetailOpenMethod");
            __Message.WriteAnsiString("code", code);
            __Message.WriteAnsiString("methodName", methodName);
            __Message.WriteBoolean("isOpen", isOpen);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    
    /// <summary>
    /// <para>
    /// The actual proxy method <c>GetExistMethod</c>.
    /// </para>
    /// <para>
    /// In addition to normal operation, and other errors, this may function may raise a
    /// <see cref="RemObjects.SDK.EAccessViolation"/> exception, if the current user
    /// does not have permission to run the service method.
    /// </para>
    /// </summary>
    /// <param name="userId">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="tableName">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="dataXml">This parameter is an <c>out</c> parameter, and receives a value of type <c>String</c>.
    /// Errors are returned to the caller as Exceptions.</param>
    /// <param name="errMsg">This parameter is an <c>out</c> parameter, and receives a value of type <c>String</c>.
    /// Errors are returned to the caller as Exceptions.</param>
    /// <returns>This function returns a value of type <c>Boolean</c></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetExistMethod(string userId, string tableName, out string dataXml, out string errMsg) {
            // Returns the user's own schemes plus every public scheme for the given table or view.
            __Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(__ClientChannel)), "AdvanceSearchService", __GetActiveInterfaceName(), "GetExistMethod");
            __Message.WriteAnsiString("userId", userId);
            __Message.WriteAnsiString("tableName", tableName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    
    /// <summary>
    /// <para>
    /// The actual proxy method <c>GetSchemeNameAndFlag</c>.
    /// </para>
    /// <para>
    /// In addition to normal operation, and other errors, this may function may raise a
    /// <see cref="RemObjects.SDK.EAccessViolation"/> exception, if the current user
    /// does not have permission to run the service method.
    /// </para>
    /// </summary>
    /// <param name="code">This parameter receives a value of type <c>String</c>.</param>
    /// <param name="dataXml">This parameter is an <c>out</c> parameter, and receives a value of type <c>String</c>.
    /// Errors are returned to the caller as Exceptions.</param>
    /// <param name="errMsg">This parameter is an <c>out</c> parameter, and receives a value of type <c>String</c>.
    /// Errors are returned to the caller as Exceptions.</param>
    /// <returns>This function returns a value of type <c>Boolean</c></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetSchemeNameAndFlag(string code, out string dataXml, out string errMsg) {
            // Returns only the name, description and flag columns of one scheme, not its search or
            // order XML.
            __Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(__ClientChannel)), "AdvanceSearchService", __GetActiveInterfaceName(), "GetSchemeNameAndFlag");
            __Message.WriteAnsiString("code", code);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
  }
  
  /// <summary>
  /// Constructor proxy for AdvanceSearchService
  /// </summary>
  public class CoAdvanceSearchService {
    
    /// <summary>
    /// <para>
    /// In addition to normal operation, and other errors, this may function may raise a
    /// <see cref="RemObjects.SDK.EAccessViolation"/> exception, if the current user
    /// does not have permission to run the service method.
    /// </para>
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IAdvanceSearchService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            // Wraps the proxy behind the interface so callers depend only on
            // IAdvanceSearchService.
            return ((IAdvanceSearchService)(new AdvanceSearchService_Proxy(aMessage, aClientChannel)));
        }
    
    /// <summary>
    /// This function is used internally. Please use the other overload.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IAdvanceSearchService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            // Used when the channel and message are already held by a remote-service component.
            return ((IAdvanceSearchService)(new AdvanceSearchService_Proxy(aRemoteService)));
        }
  }
}

#pragma warning restore 1591
