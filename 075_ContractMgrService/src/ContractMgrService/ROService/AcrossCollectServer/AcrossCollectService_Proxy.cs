/*
 * Client-side proxy for the remote AcrossCollectService. Through it a caller reads view schemas
 * and field lists, and saves, updates or deletes collect projects by ID. CoAcrossCollectService
 * only builds the proxy, either from a message and client channel or from an IRemoteService. Each
 * proxy method runs one fixed sequence on the message object the proxy holds: initialize a
 * request, write the arguments by name, finalize, dispatch through the client channel, read
 * "Result" and the out strings, then clear the message. Every call on one proxy instance writes
 * into and reads from that same message object.
 */
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace ContractMgrService.ROService.AcrossCollectServer
{
  //Interface
  public class CoAcrossCollectService
  {
    //Interface Factory
    [MethodImpl(MethodImplOptions.NoInlining)]public static IAcrossCollectService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      // Builds a proxy bound to an existing message format and channel; the cast only widens the
      // proxy to the interface it already implements.
      return (IAcrossCollectService) new AcrossCollectService_Proxy(aMessage, aClientChannel);
    }


    //Service Factory
    [MethodImpl(MethodImplOptions.NoInlining)]public static IAcrossCollectService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      // Builds a proxy from an IRemoteService, which the base Proxy constructor takes in place of
      // a separate message and channel.
      return (IAcrossCollectService) new AcrossCollectService_Proxy(aRemoteService);
    }

    #region Constructor, Destructor

    /// <summary>
    /// The class has no instance members, so creating an instance gives nothing beyond the static
    /// Create factories.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public CoAcrossCollectService()
    {
    }
    #endregion
  }
  public class AcrossCollectService_Proxy : RemObjects.SDK.Proxy, IAcrossCollectService, RemObjects.SDK.IROService
  {
    #region Constructor, Destructor

    [MethodImpl(MethodImplOptions.NoInlining)]public AcrossCollectService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
      base(aMessage, aClientChannel)
    {
    }


    /// <summary>
    /// The variants taking aOverrideInterfaceName pass an alternative interface name on to the base
    /// Proxy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public AcrossCollectService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
      base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }


    [MethodImpl(MethodImplOptions.NoInlining)]public AcrossCollectService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
      base(aRemoteService)
    {
    }


    [MethodImpl(MethodImplOptions.NoInlining)]public AcrossCollectService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
      base(aRemoteService, aOverrideInterfaceName)
    {
    }
    #endregion

    /// <summary>
    /// Default interface name for this proxy; each request takes the interface name it sends from
    /// __GetActiveInterfaceName.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]protected override string __GetInterfaceName()
    {
      return "AcrossCollectService";
    }

    #region IAcrossCollectService Members

    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool GetViewSchema(string viewName, out string outXml, out string errMsg)
    {
      // The first string is the library name sent with the request and the last names the remote
      // method, so both must match the names the server dispatches on.
      __Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "GetViewSchema");
      __Message.WriteAnsiString("viewName", viewName);
      __Message.FinalizeMessage();
      // Dispatch sends the request and the reply is then read back from the same message; nothing
      // here catches an exception from the channel, so it reaches the caller.
      __ClientChannel.Dispatch(__Message);
      // Response fields are read by name, "Result" first and then each out parameter, so these
      // names must match what the server writes.
      var __Result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing resets the message so the next call on this proxy starts from an empty request.
      __Message.Clear();
      return __Result;
    }


    /// <summary>
    /// Sends funId and userId and returns the server's boolean result, with the field list in
    /// outStr and any error text in errMsg.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool GetOutFieldList(string funId, string userId, out string outStr, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "GetOutFieldList");
      __Message.WriteAnsiString("funId", funId);
      __Message.WriteAnsiString("userId", userId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      outStr = __Message.ReadAnsiString("outStr");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }


    /// <summary>
    /// Same round trip as GetOutFieldList, but keyed only by funId.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool GetSearchFieldList(string funId, out string outStr, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "GetSearchFieldList");
      __Message.WriteAnsiString("funId", funId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      outStr = __Message.ReadAnsiString("outStr");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }


    /// <summary>
    /// Returns the project list as XML in outXml for the given funId and userId.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool GetAcrossCollectProjectList(string funId, string userId, out string outXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "GetAcrossCollectProjectList");
      __Message.WriteAnsiString("funId", funId);
      __Message.WriteAnsiString("userId", userId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }


    /// <summary>
    /// Deletion returns only a success flag and errMsg; there is no payload to read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool DeleteAcrossCollectProjectByID(string ID, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "DeleteAcrossCollectProjectByID");
      __Message.WriteAnsiString("ID", ID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }


    /// <summary>
    /// Writes all ten input strings in declaration order. The three field lists x_axisFieldList,
    /// y_axisFieldList and countFieldList go as separate strings, and isPublic and isCommonMark
    /// also travel as strings rather than booleans.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool UpdateAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "UpdateAcrossCollectProjectByID");
      __Message.WriteAnsiString("ID", ID);
      __Message.WriteAnsiString("funCode", funCode);
      __Message.WriteAnsiString("x_axisFieldList", x_axisFieldList);
      __Message.WriteAnsiString("y_axisFieldList", y_axisFieldList);
      __Message.WriteAnsiString("countFieldList", countFieldList);
      __Message.WriteAnsiString("principalID", principalID);
      __Message.WriteAnsiString("projectName", projectName);
      __Message.WriteAnsiString("isPublic", isPublic);
      __Message.WriteAnsiString("note", note);
      __Message.WriteAnsiString("isCommonMark", isCommonMark);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }


    /// <summary>
    /// Carries exactly the same ten arguments as UpdateAcrossCollectProjectByID and differs only in
    /// the remote method name it sends.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool SaveAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "SaveAcrossCollectProjectByID");
      __Message.WriteAnsiString("ID", ID);
      __Message.WriteAnsiString("funCode", funCode);
      __Message.WriteAnsiString("x_axisFieldList", x_axisFieldList);
      __Message.WriteAnsiString("y_axisFieldList", y_axisFieldList);
      __Message.WriteAnsiString("countFieldList", countFieldList);
      __Message.WriteAnsiString("principalID", principalID);
      __Message.WriteAnsiString("projectName", projectName);
      __Message.WriteAnsiString("isPublic", isPublic);
      __Message.WriteAnsiString("note", note);
      __Message.WriteAnsiString("isCommonMark", isCommonMark);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }
    #endregion
  }
}
