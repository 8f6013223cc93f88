//--------------------------------------------------
// Delphi Data Type Library 
// Generated 2010-4-13 11:03:01 from ContractMgrService.dll
//--------------------------------------------------

using System;

using System.ComponentModel;

using RemObjects.SDK;
using RemObjects.SDK.Server;



namespace ContractMgrService.ROService.DataRevelationServer {
#region ContractMgrService_Proxy
  /// <summary>
  /// This class is used by clients to call the service - it should not be instantiated directly, use the "Co" class
  /// </summary>
  [CLSCompliant(false)]
  [DesignerCategory("Code"), System.Diagnostics.DebuggerStepThrough]
  public class GridAndRelationDataService_Proxy : RemObjects.SDK.Proxy, IGridAndRelationDataService {
	
    /// <summary>
    /// Binds the proxy to a message object and a client channel. Every call method below writes its
    /// request into that one message, sends it through the channel, and reads the reply back from
    /// the same message.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public GridAndRelationDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) {
    }
    /// <summary>
    /// Also hands an interface name to the base class. The requests below take their interface name
    /// from __GetActiveInterfaceName, not from the fixed string returned by __GetInterfaceName.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public GridAndRelationDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {
    }
    /// <summary>
    /// Builds the proxy from an IRemoteService instead of a separate message and channel. The call
    /// methods still go through __Message and __ClientChannel, which the base class supplies.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public GridAndRelationDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public GridAndRelationDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {
    }


    /// <summary>
    /// Fixed interface name this proxy reports to its base class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName() {
      return "GridAndRelationDataService";
    }

    /// <summary>
    /// Sends userCode as an ANSI string and funCode as Int32, and reads back dataXml and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetSearchFieldList(string userCode, int funCode, out string dataXml, out string errMsg) {
      // Every call follows the same sequence: initialize the shared message with the channel,
      // service name, active interface name and operation name, write the inputs, finalize,
      // dispatch, then read the result and outputs. The operation string and the parameter names
      // and types must match the server's definition of the operation. Strings travel as ANSI
      // strings, so characters outside the ANSI encoding may not arrive intact.
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetSearchFieldList");
      this.__Message.WriteAnsiString("userCode", userCode);
      this.__Message.WriteInt32("funCode", funCode);
      // FinalizeMessage must follow the last write and precede Dispatch. Dispatch sends the
      // request over the channel and leaves the reply in __Message for the reads below.
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      // Result is read before the outputs. errMsg is read even when the result is true, so callers
      // get whatever text the server put there.
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clears the shared message so the next call on this proxy starts from a blank request. The
      // result was already copied into __result.
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Sends a GUID and a page number, then reads back four outputs in this order: pageCount,
    /// keyFieldName, dataXml and errMsg. Paging is decided on the server; this method only passes
    /// currentPage through.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetGridData(string GUID, int currentPage, out int pageCount, out string keyFieldName, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetGridData");
      this.__Message.WriteAnsiString("GUID", GUID);
      this.__Message.WriteInt32("currentPage", currentPage);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      pageCount = __Message.ReadInt32("pageCount");
      keyFieldName = __Message.ReadAnsiString("keyFieldName");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Same inputs as GetGridData but a separate server operation that also returns dataCount. The
    /// reads run pageCount, dataCount, keyFieldName, dataXml and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetDataWithDataCount(string GUID, int currentPage, out int pageCount, out int dataCount, out string keyFieldName, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetDataWithDataCount");
      this.__Message.WriteAnsiString("GUID", GUID);
      this.__Message.WriteInt32("currentPage", currentPage);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      pageCount = __Message.ReadInt32("pageCount");
      dataCount = __Message.ReadInt32("dataCount");
      keyFieldName = __Message.ReadAnsiString("keyFieldName");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Writes seven inputs in parameter order: two Int32 values, then five ANSI strings. Only
    /// dataXml and errMsg come back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetRelatingFunctionList(int funCode, int iPage, string userCode, string language, string execMode, string oper, string obj, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetRelatingFunctionList");
      this.__Message.WriteInt32("funCode", funCode);
      this.__Message.WriteInt32("iPage", iPage);
      this.__Message.WriteAnsiString("userCode", userCode);
      this.__Message.WriteAnsiString("language", language);
      this.__Message.WriteAnsiString("execMode", execMode);
      this.__Message.WriteAnsiString("oper", oper);
      this.__Message.WriteAnsiString("obj", obj);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// The operation string is what the server matches, so it must keep exactly this spelling even
    /// if the C# method is renamed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetCurrentFuntionXml(int funCode, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetCurrentFuntionXml");
      this.__Message.WriteInt32("funCode", funCode);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// The XML comes back under the name detailRelationDataXml rather than dataXml, so the read
    /// name must stay as the server declares it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetDetailRelationFunData(int funCode, string userCode, string language, out string detailRelationDataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetDetailRelationFunData");
      this.__Message.WriteInt32("funCode", funCode);
      this.__Message.WriteAnsiString("userCode", userCode);
      this.__Message.WriteAnsiString("language", language);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      detailRelationDataXml = __Message.ReadAnsiString("detailRelationDataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Three string inputs. The result text is read under the name outFieldItem.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetGridOperationFiledNameList(string formName, string dataSetName, string userCode, out string outFieldItem, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetGridOperationFiledNameList");
      this.__Message.WriteAnsiString("formName", formName);
      this.__Message.WriteAnsiString("dataSetName", dataSetName);
      this.__Message.WriteAnsiString("userCode", userCode);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      outFieldItem = __Message.ReadAnsiString("outFieldItem");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Sends a table name and a language. The returned XML is read under captionXml.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetGridFieldCaption(string tableName, string language, out string captionXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetGridFieldCaption");
      this.__Message.WriteAnsiString("tableName", tableName);
      this.__Message.WriteAnsiString("language", language);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      captionXml = __Message.ReadAnsiString("captionXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Writes funId as Int32, then tableName and parentValue as strings, in that order, and reads
    /// back dataXml and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetSearchTreeData(int funId, string tableName, string parentValue, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetSearchTreeData");
      this.__Message.WriteInt32("funId", funId);
      this.__Message.WriteAnsiString("tableName", tableName);
      this.__Message.WriteAnsiString("parentValue", parentValue);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Sends an XML configuration string and TopCount as Int32. keyFieldName is read before
    /// dataXml, matching the out parameter order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetTopData(string XmlConfig, int TopCount, out string keyFieldName, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetTopData");
      this.__Message.WriteAnsiString("XmlConfig", XmlConfig);
      this.__Message.WriteInt32("TopCount", TopCount);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      keyFieldName = __Message.ReadAnsiString("keyFieldName");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}

    /// <summary>
    /// Only the GUID is sent, with no page number, and the reply carries dataXml and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetCollectData(string GUID, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetCollectData");
      this.__Message.WriteAnsiString("GUID", GUID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
	  return __result;
	}


    /// <summary>
    /// Like GetTopData, but keyed by a GUID string instead of an XML configuration. The outputs are
    /// read under strKeyFieldName, dataXml and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetTopDataByGUID(string strGUID, int TopCount, out string strKeyFieldName, out string dataXml, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridAndRelationDataService", this.__GetActiveInterfaceName(), "GetTopDataByGUID");
        this.__Message.WriteAnsiString("strGUID", strGUID);
        this.__Message.WriteInt32("TopCount", TopCount);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = __Message.ReadBoolean("Result");
        strKeyFieldName = __Message.ReadAnsiString("strKeyFieldName");
        dataXml = __Message.ReadAnsiString("dataXml");
        errMsg = __Message.ReadAnsiString("errMsg");
        this.__Message.Clear();
        return __result;
    }

  }
#endregion


#region ContractMgrServiceCo
  /// <summary>
  /// Factory that returns the proxy typed as IGridAndRelationDataService, so callers depend only on
  /// the interface.
  /// </summary>
  [CLSCompliant(false)]
  public class CoGridAndRelationDataService {
	
    /// <summary>
    /// Creates a new proxy on each call. Two proxies built from the same message object will write
    /// into that same message.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IGridAndRelationDataService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
      return new GridAndRelationDataService_Proxy(aMessage, aClientChannel);
    }
    /// <summary>
    /// Overload for callers that already hold an IRemoteService instead of a message and channel
    /// pair.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IGridAndRelationDataService Create(RemObjects.SDK.IRemoteService aRemoteService) {
      return new GridAndRelationDataService_Proxy(aRemoteService);
    }


  }
#endregion

}
