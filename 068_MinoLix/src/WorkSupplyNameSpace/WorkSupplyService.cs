/*
 * Turns each IWorkSupplyService call into a RemObjects SDK request to WorkSupplyLibrary and
 * returns the server's answer. Every method takes the same path. InitializeRequestMessage names
 * the operation, the arguments are written as named values, FinalizeMessage closes the request and
 * Dispatch sends it over __ClientChannel. The reply is then read back as a Result flag, an errMsg
 * text and, for queries, a dataXml string, before Clear. All methods share the one __Message and
 * __ClientChannel held by the base Proxy, so a call on one proxy must end before the next starts.
 * CoWorkSupplyService builds the proxies and hands them out typed as the interface.
 */
using System;
using RemObjects.SDK;
using DevExpress.Utils;

namespace WorkSupplyNameSpace
{
/// <summary>
/// Implements IWorkSupplyService and IROService on top of Proxy; every remote method is virtual, so
/// a subclass can replace any single call.
/// </summary>
public class WorkSupplyService_Proxy : RemObjects.SDK.Proxy, IWorkSupplyService, RemObjects.SDK.IROService
{
  /// <summary>
  /// Passes the message format and the client channel to the base Proxy, which supplies the
  /// __Message and __ClientChannel used by every method below.
  /// </summary>
  public WorkSupplyService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
  {
  }
  
  /// <summary>
  /// Also hands aOverrideInterfaceName to the base Proxy; requests below take their interface name
  /// from __GetActiveInterfaceName rather than from a fixed string.
  /// </summary>
  public WorkSupplyService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
  {
  }
  
  /// <summary>
  /// Hands an IRemoteService to the base Proxy in place of a separate message and channel.
  /// </summary>
  public WorkSupplyService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
  {
  }
  
  public WorkSupplyService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
  {
  }
  
  /// <summary>
  /// Fixed interface name of this proxy; the constructors taking aOverrideInterfaceName give the
  /// base Proxy another name besides it.
  /// </summary>
  protected override string __GetInterfaceName()
  {
    return "WorkSupplyService";
  }
  
  /// <summary>
  /// Writes projectContent with WriteUtf8String and the other texts with WriteAnsiString; the write
  /// call chosen for each value decides how it is encoded in the request.
  /// </summary>
  public virtual bool AddProject(string projectName, string projectContent, string explain, string person, string auditFlag, out string errMsg)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "AddProject");
    __Message.WriteAnsiString("projectName", projectName);
    __Message.WriteUtf8String("projectContent", projectContent);
    __Message.WriteAnsiString("explain", explain);
    __Message.WriteAnsiString("person", person);
    __Message.WriteAnsiString("auditFlag", auditFlag);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    // Result is read first and then errMsg, by name, in the same order in every method; errMsg is
    // assigned on every normal return, so callers can read it whatever Result is.
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    // Clear comes only after every reply value has been copied into locals or out parameters,
    // since those values are read from __Message itself.
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// The four DateTime values and both flags go as typed values; here auditFlag is a real bool,
  /// while AddProject sends its auditFlag as a string.
  /// </summary>
  public virtual bool AddWork(string workID, string personName, DateTime startTime, DateTime endTime, DateTime registerTime, DateTime updateTime, string publicPersonID, bool startFlag, bool auditFlag, string remark, out string errMsg)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "AddWork");
    __Message.WriteAnsiString("workID", workID);
    __Message.WriteAnsiString("personName", personName);
    __Message.WriteDateTime("startTime", startTime);
    __Message.WriteDateTime("endTime", endTime);
    __Message.WriteDateTime("registerTime", registerTime);
    __Message.WriteDateTime("updateTime", updateTime);
    __Message.WriteAnsiString("publicPersonID", publicPersonID);
    __Message.WriteBoolean("startFlag", startFlag);
    __Message.WriteBoolean("auditFlag", auditFlag);
    __Message.WriteAnsiString("remark", remark);
    __Message.FinalizeMessage();
    // The reads follow Dispatch directly, so the reply must already be in __Message when Dispatch
    // returns; if Dispatch throws, the method leaves before any out value is set.
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// effectiveFlag is sent as a string, not a bool, so the caller supplies its text form unchanged.
  /// </summary>
  public virtual bool AddWorkDetail(string workID, string functionID, string functionName, string supplyPersonID, string supplyPersonName, string supplyRecord, string effectiveFlag, out string errMsg)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "AddWorkDetail");
    __Message.WriteAnsiString("workID", workID);
    __Message.WriteAnsiString("functionID", functionID);
    __Message.WriteAnsiString("functionName", functionName);
    __Message.WriteAnsiString("supplyPersonID", supplyPersonID);
    __Message.WriteAnsiString("supplyPersonName", supplyPersonName);
    __Message.WriteAnsiString("supplyRecord", supplyRecord);
    __Message.WriteAnsiString("effectiveFlag", effectiveFlag);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// Takes the same workID and Int32 funID pair that UpdateWorkWeiTuo sends.
  /// </summary>
  public virtual bool DeleteWorkDetail(string workID, int funID, out string errMsg)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "DeleteWorkDetail");
    __Message.WriteAnsiString("workID", workID);
    __Message.WriteInt32("funID", funID);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// No arguments are written, so the request holds only the operation name; the reply gives errMsg
  /// and then dataXml, read as UTF-8.
  /// </summary>
  public virtual bool GetFunction(out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetFunction");
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadUtf8String("dataXml");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// dataXml is read with ReadAnsiString here, where most queries use ReadUtf8String; each read has
  /// to match the kind the server writes for this operation.
  /// </summary>
  public virtual bool GetProject(string person, out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetProject");
    __Message.WriteAnsiString("person", person);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadAnsiString("dataXml");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// Looks up by an Int32 id rather than by person, and unlike GetProject it reads dataXml as
  /// UTF-8.
  /// </summary>
  public virtual bool GetProjectID(int id, out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetProjectID");
    __Message.WriteInt32("id", id);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadUtf8String("dataXml");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// The argument key is "WorkID" with a capital W; keys are sent exactly as written, so it differs
  /// from the "workID" key used by the write operations.
  /// </summary>
  public virtual bool GetWork(string WorkID, out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWork");
    __Message.WriteAnsiString("WorkID", WorkID);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadUtf8String("dataXml");
    __Message.Clear();
    return __result;
  }
  
  public virtual bool GetWorkDetail(string WorkID, out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkDetail");
    __Message.WriteAnsiString("WorkID", WorkID);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadUtf8String("dataXml");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// Same argument and reply shape as GetWorkDetail; only the operation name passed to
  /// InitializeRequestMessage differs.
  /// </summary>
  public virtual bool GetWorkDetailView(string WorkID, out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkDetailView");
    __Message.WriteAnsiString("WorkID", WorkID);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadUtf8String("dataXml");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// Keyed by person instead of by a work ID, and otherwise shaped like GetWorkDetailView.
  /// </summary>
  public virtual bool GetWorkDetailViewPerson(string person, out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkDetailViewPerson");
    __Message.WriteAnsiString("person", person);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadUtf8String("dataXml");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// viewType is written as Int32 after userID and passed through unchanged; the proxy gives it no
  /// meaning of its own.
  /// </summary>
  public virtual bool GetWorkPerson(string userID, int viewType, out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkPerson");
    __Message.WriteAnsiString("userID", userID);
    __Message.WriteInt32("viewType", viewType);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadUtf8String("dataXml");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// Single-key lookup by supplyID, with the reply read in the usual order of Result, errMsg and
  /// dataXml.
  /// </summary>
  public virtual bool GetWorkSupplyID(string supplyID, out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkSupplyID");
    __Message.WriteAnsiString("supplyID", supplyID);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadUtf8String("dataXml");
    __Message.Clear();
    return __result;
  }

    /// <summary>
    /// Sends userId with a startTime to endTime range as two DateTime values; the proxy does not
    /// check that startTime comes before endTime.
    /// </summary>
    public virtual bool GetWorkTime(string userId, DateTime startTime, DateTime endTime,out string errMsg, out string dataXml)
    {
        __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetWorkTime");
        __Message.WriteAnsiString("userId", userId);
        __Message.WriteDateTime("startTime",startTime);
        __Message.WriteDateTime("endTime", endTime);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");
        errMsg = __Message.ReadAnsiString("errMsg");
        dataXml = __Message.ReadUtf8String("dataXml");
        __Message.Clear();
        return __result;
    }
  
  /// <summary>
  /// Like GetFunction, it sends no arguments and returns data only through errMsg and dataXml.
  /// </summary>
  public virtual bool GetZrPerson(out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetZrPerson");
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadUtf8String("dataXml");
    __Message.Clear();
    return __result;
  } 
  
  /// <summary>
  /// Sends an Int32 gnid, proxyUserID and a beginTime to endTime range; like GetProject, it reads
  /// dataXml as an Ansi string.
  /// </summary>
  public virtual bool GetOverlapWorkSupply(int gnid, string proxyUserID, DateTime beginTime, DateTime endTime, out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "GetOverlapWorkSupply");
    __Message.WriteInt32("gnid", gnid);
    __Message.WriteAnsiString("proxyUserID", proxyUserID);
    __Message.WriteDateTime("beginTime", beginTime);
    __Message.WriteDateTime("endTime", endTime);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadAnsiString("dataXml");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// Queries by workID, functionID and supplyID together; whatever it finds comes back in dataXml,
  /// read as UTF-8.
  /// </summary>
  public virtual bool SelectExitsFun(string workID, string functionID, string supplyID, out string errMsg, out string dataXml)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "SelectExitsFun");
    __Message.WriteAnsiString("workID", workID);
    __Message.WriteAnsiString("functionID", functionID);
    __Message.WriteAnsiString("supplyID", supplyID);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    dataXml = __Message.ReadUtf8String("dataXml");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// Action calls such as this one return no dataXml; only Result and errMsg come back.
  /// </summary>
  public virtual bool StartWorkSupply(string userID, string workID, out string errMsg)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "StartWorkSupply");
    __Message.WriteAnsiString("userID", userID);
    __Message.WriteAnsiString("workID", workID);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// Header values and workDetailXml go in one request; the XML is written as UTF-8, while remark
  /// and publicPersonID are written as Ansi.
  /// </summary>
  public virtual bool UpdateWorkDetail(string workID, DateTime startTime, DateTime endTime, string publicPersonID, bool startFlag,  bool auditFlag, string remark, string workDetailXml, out string errMsg)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "UpdateWorkDetail");
    __Message.WriteAnsiString("workID", workID);
    __Message.WriteDateTime("startTime",startTime );
    __Message.WriteDateTime("endTime",endTime );
    __Message.WriteAnsiString("publicPersonID", publicPersonID);
    __Message.WriteBoolean("startFlag", startFlag);
    __Message.WriteBoolean("auditFlag", auditFlag);
    __Message.WriteAnsiString("remark", remark);
    __Message.WriteUtf8String("workDetailXml", workDetailXml);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// Sends only workID; no flag value is passed in.
  /// </summary>
  public virtual bool UpdateWorkOverFlag(string workID, out string errMsg)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "UpdateWorkOverFlag");
    __Message.WriteAnsiString("workID", workID);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// Sends workID with the new person as two Ansi strings.
  /// </summary>
  public virtual bool UpdateWorkPerson(string workID, string person, out string errMsg)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "UpdateWorkPerson");
    __Message.WriteAnsiString("workID", workID);
    __Message.WriteAnsiString("person", person);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// Like UpdateWorkOverFlag it sends no flag value, but it also names the userID.
  /// </summary>
  public virtual bool UpdateWorkSupplyFlag(string workID, string userID, out string errMsg)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "UpdateWorkSupplyFlag");
    __Message.WriteAnsiString("workID", workID);
    __Message.WriteAnsiString("userID", userID);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    __Message.Clear();
    return __result;
  }
  
  /// <summary>
  /// The key here is "workId" with a lower-case d, unlike "workID" elsewhere; keys are sent as
  /// written, so renaming it changes what the server receives.
  /// </summary>
  public virtual bool UpdateWorkWeiTuo(string workId, int funID, string supplyPersonID, string supplyPerson, string messageMemo, out string errMsg)
  {
    __Message.InitializeRequestMessage(__ClientChannel, "WorkSupplyLibrary", __GetActiveInterfaceName(), "UpdateWorkWeiTuo");
    __Message.WriteAnsiString("workId", workId);
    __Message.WriteInt32("funID", funID);
    __Message.WriteAnsiString("supplyPersonID", supplyPersonID);
    __Message.WriteAnsiString("supplyPerson", supplyPerson);
    __Message.WriteAnsiString("messageMemo", messageMemo);
    __Message.FinalizeMessage();
    __ClientChannel.Dispatch(__Message);
    bool __result = __Message.ReadBoolean("Result");
    errMsg = __Message.ReadAnsiString("errMsg");
    __Message.Clear();
    return __result;
  }
}

/// <summary>
/// Factory that returns new WorkSupplyService_Proxy objects typed as IWorkSupplyService, so callers
/// depend only on the interface; it offers two of the four proxy constructors.
/// </summary>
public class CoWorkSupplyService
{
  public static IWorkSupplyService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
  {
    return new WorkSupplyService_Proxy(aMessage, aClientChannel);
  }
  
  /// <summary>
  /// No overload here takes aOverrideInterfaceName, so a caller that needs that name must call the
  /// proxy constructor directly.
  /// </summary>
  public static IWorkSupplyService Create(RemObjects.SDK.IRemoteService aRemoteService)
  {
    return new WorkSupplyService_Proxy(aRemoteService);
  }
}
}
