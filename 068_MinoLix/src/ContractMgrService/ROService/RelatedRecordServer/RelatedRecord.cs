//--------------------------------------------------
// Delphi Data Type Library 
// Generated 2012-07-02 8:52:39 from ContractMgrService.dll
//--------------------------------------------------

using System;

using System.ComponentModel;

using RemObjects.SDK;
using RemObjects.SDK.Server;



namespace ContractMgrService.ROService.RelatedRecordServer {
#region ContractMgrService_Proxy
  /// <summary>
  /// This class is used by clients to call the service - it should not be instantiated directly, use the "Co" class
  /// </summary>
  [CLSCompliant(false)]
  [DesignerCategory("Code"), System.Diagnostics.DebuggerStepThrough]
  public class RelatedRecordService_Proxy : RemObjects.SDK.Proxy, IRelatedRecordService {
	
    /// <summary>
    /// Binds the proxy to a message object and a client channel. All six call methods below reuse
    /// that single message for request and reply.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RelatedRecordService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) {
    }
    /// <summary>
    /// Also passes an interface name to the base class. Requests name their interface through
    /// __GetActiveInterfaceName rather than the fixed value below.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RelatedRecordService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {
    }
    /// <summary>
    /// Builds the proxy from an IRemoteService. The calls still use __Message and __ClientChannel,
    /// which come from the base class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RelatedRecordService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RelatedRecordService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {
    }


    /// <summary>
    /// Fixed interface name reported to the base class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName() {
      return "RelatedRecordService";
    }

    /// <summary>
    /// Sends only a language string and reads back dataXml and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetCaptionConfig(string language, out string dataXml, out string errMsg) {
      // Each call initializes the shared message with the channel, service name, active interface
      // name and operation name. It then writes the inputs, finalizes, dispatches, reads Result
      // and the outputs, and clears. Operation and parameter names must match the server's, or the
      // server cannot map the request.
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "RelatedRecordService", this.__GetActiveInterfaceName(), "GetCaptionConfig");
      this.__Message.WriteAnsiString("language", language);
      // FinalizeMessage must come after the last write and before Dispatch. Dispatch sends the
      // request and leaves the reply in __Message.
      this.__Message.FinalizeMessage();
      // Dispatch runs before any read, so all reads below take their values from the server's
      // reply.
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing resets the shared message so the next call starts empty. The return value is
      // already held in __result.
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Sends funID as Int32 and returns dataXml and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetCurrentFunction(int funID, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "RelatedRecordService", this.__GetActiveInterfaceName(), "GetCurrentFunction");
      this.__Message.WriteInt32("funID", funID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Sends userID as an ANSI string and returns dataXml and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetRelateModule(string userID, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "RelatedRecordService", this.__GetActiveInterfaceName(), "GetRelateModule");
      this.__Message.WriteAnsiString("userID", userID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Writes sourceID before funID, following the parameter order rather than the order used by
    /// Save.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetRelateRecord(string sourceID, int funID, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "RelatedRecordService", this.__GetActiveInterfaceName(), "GetRelateRecord");
      this.__Message.WriteAnsiString("sourceID", sourceID);
      this.__Message.WriteInt32("funID", funID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Writes funID, sourceID, interactionFunCode and interactionKeyID in that order. Only Result
    /// and errMsg come back, so success is signalled solely by the boolean.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool Save(int funID, string sourceID, int interactionFunCode, string interactionKeyID, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "RelatedRecordService", this.__GetActiveInterfaceName(), "Save");
      this.__Message.WriteInt32("funID", funID);
      this.__Message.WriteAnsiString("sourceID", sourceID);
      this.__Message.WriteInt32("interactionFunCode", interactionFunCode);
      this.__Message.WriteAnsiString("interactionKeyID", interactionKeyID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Sends one key string. As with Save, only Result and errMsg are read back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool Delete(string keyValue, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "RelatedRecordService", this.__GetActiveInterfaceName(), "Delete");
      this.__Message.WriteAnsiString("keyValue", keyValue);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

  }
#endregion


#region ContractMgrServiceCo
  /// <summary>
  /// Factory that returns the proxy typed as IRelatedRecordService, so callers depend only on the
  /// interface.
  /// </summary>
  [CLSCompliant(false)]
  public class CoRelatedRecordService {
	
    /// <summary>
    /// Creates a new proxy on each call. Proxies built from the same message object share that
    /// message.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IRelatedRecordService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
      return new RelatedRecordService_Proxy(aMessage, aClientChannel);
    }
    /// <summary>
    /// Overload for callers that already hold an IRemoteService.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IRelatedRecordService Create(RemObjects.SDK.IRemoteService aRemoteService) {
      return new RelatedRecordService_Proxy(aRemoteService);
    }


  }
#endregion

}
