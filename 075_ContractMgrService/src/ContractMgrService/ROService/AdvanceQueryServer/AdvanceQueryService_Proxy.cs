/*
 * Client proxy for AdvanceQueryService, covering saved query projects and a table schema lookup.
 * Projects can be added, modified, fetched, deleted by code and listed per user and view.
 * CoAdvanceQueryService creates the proxy from either a message plus client channel or an
 * IRemoteService. Every method runs the same sequence on the proxy's message: initialize a request
 * under the library name "NewLibrary", write arguments by name, finalize, dispatch, read "Result"
 * and the out strings, then clear. XML and text travel as ANSI strings; isOpen is the only
 * argument sent as a boolean.
 */
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdvanceQueryServer
{
  //Interface
  public class CoAdvanceQueryService
  {
    //Interface Factory
    [MethodImpl(MethodImplOptions.NoInlining)]public static IAdvanceQueryService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      // Returns the proxy directly as IAdvanceQueryService, bound to the given message and
      // channel.
      return new AdvanceQueryService_Proxy(aMessage, aClientChannel);
    }


    //Service Factory
    [MethodImpl(MethodImplOptions.NoInlining)]public static IAdvanceQueryService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      // Service-based factory; the IRemoteService is handed to the base Proxy in place of a
      // message and channel.
      return new AdvanceQueryService_Proxy(aRemoteService);
    }

    #region Constructor, Destructor

    [MethodImpl(MethodImplOptions.NoInlining)]public CoAdvanceQueryService()
    {
    }
    #endregion
  }
  public class AdvanceQueryService_Proxy : RemObjects.SDK.Proxy, IAdvanceQueryService, RemObjects.SDK.IROService
  {
    #region Constructor, Destructor

    [MethodImpl(MethodImplOptions.NoInlining)]public AdvanceQueryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
      base(aMessage, aClientChannel)
    {
    }


    [MethodImpl(MethodImplOptions.NoInlining)]public AdvanceQueryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
      base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }


    [MethodImpl(MethodImplOptions.NoInlining)]public AdvanceQueryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
      base(aRemoteService)
    {
    }


    /// <summary>
    /// Passing aOverrideInterfaceName to the base gives the proxy an alternative to the
    /// "AdvanceQueryService" name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public AdvanceQueryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
      base(aRemoteService, aOverrideInterfaceName)
    {
    }
    #endregion

    /// <summary>
    /// Default interface name; requests send whatever __GetActiveInterfaceName returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]protected override string __GetInterfaceName()
    {
      return "AdvanceQueryService";
    }

    #region IAdvanceQueryService Members

    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool AddProject(string code, string userID, string methodName, string xmlCondition, string xmlOrderOption, string description, string tableName, bool isOpen, out string errMsg)
    {
      // Requests name the "NewLibrary" library, the active interface name and "AddProject", and
      // the server must dispatch on those same names.
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "AddProject");
      __Message.WriteAnsiString("code", code);
      __Message.WriteAnsiString("userID", userID);
      __Message.WriteAnsiString("methodName", methodName);
      __Message.WriteAnsiString("xmlCondition", xmlCondition);
      __Message.WriteAnsiString("xmlOrderOption", xmlOrderOption);
      __Message.WriteAnsiString("description", description);
      __Message.WriteAnsiString("tableName", tableName);
      // isOpen is written with WriteBoolean, unlike every other argument, so the server side has
      // to read it as a boolean.
      __Message.WriteBoolean("isOpen", isOpen);
      __Message.FinalizeMessage();
      // The reply is read back from the same message right after this call, and an exception from
      // the channel propagates to the caller.
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing leaves the message empty for the next request on this proxy.
      __Message.Clear();
      return __Result;
    }


    /// <summary>
    /// Deletes by code and returns only the success flag and errMsg.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool DeleteProject(string code, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "DeleteProject");
      __Message.WriteAnsiString("code", code);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }


    /// <summary>
    /// Fetches one project by code, returned as XML in dataXml.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool GetProject(string code, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "GetProject");
      __Message.WriteAnsiString("code", code);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }


    /// <summary>
    /// Takes the same eight input arguments as AddProject, in the same order and with isOpen again
    /// as a boolean, and sends them to the remote ModifyProject.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool ModifyProject(string code, string userID, string methodName, string xmlCondition, string xmlOrderOption, string description, string tableName, bool isOpen, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "ModifyProject");
      __Message.WriteAnsiString("code", code);
      __Message.WriteAnsiString("userID", userID);
      __Message.WriteAnsiString("methodName", methodName);
      __Message.WriteAnsiString("xmlCondition", xmlCondition);
      __Message.WriteAnsiString("xmlOrderOption", xmlOrderOption);
      __Message.WriteAnsiString("description", description);
      __Message.WriteAnsiString("tableName", tableName);
      __Message.WriteBoolean("isOpen", isOpen);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }


    /// <summary>
    /// Lists a user's projects for one view, returned as XML in dataXml.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool GetProjectByUserID(string userID, string viewName, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "GetProjectByUserID");
      __Message.WriteAnsiString("userID", userID);
      __Message.WriteAnsiString("viewName", viewName);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }


    /// <summary>
    /// Returns the schema of tableName as XML in dataXml, with errMsg carrying the server's error
    /// text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public virtual bool GetTableSchema(string tableName, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "GetTableSchema");
      __Message.WriteAnsiString("tableName", tableName);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __Result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __Result;
    }
    #endregion
  }
}
