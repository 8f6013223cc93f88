/*
 * Client-side proxy for the remote GridLoayOutServer service, built on the RemObjects SDK. Each
 * method writes its arguments into the inherited request message, dispatches it over the client
 * channel and reads the named results back from the same message. Layout operations are keyed in
 * three ways: by layout name, by integer funId, or, for the Cite pair, by user and integer gnid.
 * Save calls return a success flag and errMsg, and Get calls also return the layout as dataXml.
 * CoGridLoayOutServer is the factory that hands the proxy out as IGridLoayOutServer.
 */
using System.Web;

namespace MinoLix.GridLoayOutServer {
public class GridLoayOutServer_Proxy : RemObjects.SDK.Proxy, IGridLoayOutServer, RemObjects.SDK.IROService {
  /// <summary>
  /// The four constructors only forward to the RemObjects base Proxy, from either a message and
  /// channel or an existing IRemoteService. The overloads taking aOverrideInterfaceName pass that
  /// name on to the base as well.
  /// </summary>
  public GridLoayOutServer_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) {
  }

  public GridLoayOutServer_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {
  }

  public GridLoayOutServer_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) {
  }

  public GridLoayOutServer_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {
  }


  /// <summary>
  /// This is the fixed service name the proxy reports to the base class, which is also the first
  /// name each request is initialised with.
  /// </summary>
  protected override string __GetInterfaceName() {
    return "GridLoayOutServer";  //  Do not localize
  }


  /// <summary>
  /// Every method follows this order. InitializeRequestMessage names the service, the active
  /// interface and the remote method, then each argument is written under the parameter name the
  /// server reads. FinalizeMessage closes the request before Dispatch sends it. Outputs are read
  /// from the message only after Dispatch, and Clear comes last.
  /// </summary>
  public virtual bool SaveDevGridLayout(string gridLayoutName, string userId, string GridLayout, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "SaveDevGridLayout");
    base.__Message.WriteAnsiString("gridLayoutName", gridLayoutName);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.WriteAnsiString("GridLayout", GridLayout);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    // Results are fetched by field name from the reply, so these names must match what the server
    // writes back.
    __result = base.__Message.ReadBoolean("Result");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    // Clear runs only after both outputs have been copied into locals, since they are read from
    // this same message.
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// Same request shape as SaveDevGridLayout, but addressed to the remote SaveEMGridLayout method.
  /// </summary>
  public virtual bool SaveEMGridLayout(string gridLayoutName, string userId, string GridLayout, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "SaveEMGridLayout");
    base.__Message.WriteAnsiString("gridLayoutName", gridLayoutName);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.WriteAnsiString("GridLayout", GridLayout);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// Same request shape as SaveDevGridLayout, but addressed to the remote SaveExtGridLayout method.
  /// </summary>
  public virtual bool SaveExtGridLayout(string gridLayoutName, string userId, string GridLayout, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "SaveExtGridLayout");
    base.__Message.WriteAnsiString("gridLayoutName", gridLayoutName);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.WriteAnsiString("GridLayout", GridLayout);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// The layout is keyed by the integer funId, written with WriteInt32, instead of by a layout
  /// name; otherwise the call matches SaveDevGridLayout.
  /// </summary>
  public virtual bool SaveFunIdDevGridLayout(int funId, string userId, string GridLayout, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "SaveFunIdDevGridLayout");
    base.__Message.WriteInt32("funId", funId);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.WriteAnsiString("GridLayout", GridLayout);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// This is the funId-keyed save for EM grids, with the same field order as
  /// SaveFunIdDevGridLayout.
  /// </summary>
  public virtual bool SaveFunIdEMGridLayout(int funId, string userId, string GridLayout, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "SaveFunIdEMGridLayout");
    base.__Message.WriteInt32("funId", funId);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.WriteAnsiString("GridLayout", GridLayout);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// This is the funId-keyed save for Ext grids, with the same field order as
  /// SaveFunIdDevGridLayout.
  /// </summary>
  public virtual bool SaveFunIdExtGridLayout(int funId, string userId, string GridLayout, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "SaveFunIdExtGridLayout");
    base.__Message.WriteInt32("funId", funId);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.WriteAnsiString("GridLayout", GridLayout);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// Get calls send only the key and userId, then read three outputs from the reply: the Result
  /// flag, the layout XML in dataXml and errMsg.
  /// </summary>
  public virtual bool GetDevGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "GetDevGridLayout");
    base.__Message.WriteAnsiString("gridLayoutName", gridLayoutName);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    dataXml = base.__Message.ReadAnsiString("dataXml");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// This is the name-keyed read for EM grids, with the same outputs as GetDevGridLayout.
  /// </summary>
  public virtual bool GetEMGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "GetEMGridLayout");
    base.__Message.WriteAnsiString("gridLayoutName", gridLayoutName);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    dataXml = base.__Message.ReadAnsiString("dataXml");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// This is the name-keyed read for Ext grids, with the same outputs as GetDevGridLayout.
  /// </summary>
  public virtual bool GetExtGridLayout(string gridLayoutName, string userId, out string dataXml, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "GetExtGridLayout");
    base.__Message.WriteAnsiString("gridLayoutName", gridLayoutName);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    dataXml = base.__Message.ReadAnsiString("dataXml");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// This is the funId variant of GetDevGridLayout; the integer key travels as an Int32 field,
  /// followed by userId.
  /// </summary>
  public virtual bool GetFunIdDevGridLayout(int funId, string userId, out string dataXml, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "GetFunIdDevGridLayout");
    base.__Message.WriteInt32("funId", funId);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    dataXml = base.__Message.ReadAnsiString("dataXml");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// This is the funId-keyed read for EM grids, with the same fields as GetFunIdDevGridLayout.
  /// </summary>
  public virtual bool GetFunIdEMGridLayout(int funId, string userId, out string dataXml, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "GetFunIdEMGridLayout");
    base.__Message.WriteInt32("funId", funId);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    dataXml = base.__Message.ReadAnsiString("dataXml");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// This is the funId-keyed read for Ext grids, with the same fields as GetFunIdDevGridLayout.
  /// </summary>
  public virtual bool GetFunIdExtGridLayout(int funId, string userId, out string dataXml, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "GetFunIdExtGridLayout");
    base.__Message.WriteInt32("funId", funId);
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    dataXml = base.__Message.ReadAnsiString("dataXml");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// Unlike the name and funId methods, this one writes userId before its integer key gnid.
  /// </summary>
  public virtual bool GetCiteGridLayout(string userId, int gnid, out string dataXml, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "GetCiteGridLayout");
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.WriteInt32("gnid", gnid);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    dataXml = base.__Message.ReadAnsiString("dataXml");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }


  /// <summary>
  /// This is the Cite save: it writes userId, then gnid, then the layout XML, and reads back only
  /// the flag and errMsg.
  /// </summary>
  public virtual bool SaveCiteGridLayout(string userId, int gnid, string GridLayout, out string errMsg)
{
    base.__Message.InitializeRequestMessage(this.__ClientChannel, "GridLoayOutServer", this.__GetActiveInterfaceName(), "SaveCiteGridLayout");
    base.__Message.WriteAnsiString("userId", userId);
    base.__Message.WriteInt32("gnid", gnid);
    base.__Message.WriteAnsiString("GridLayout", GridLayout);
    base.__Message.FinalizeMessage();
    this.__ClientChannel.Dispatch(base.__Message);
    bool __result;
    __result = base.__Message.ReadBoolean("Result");
    errMsg = base.__Message.ReadAnsiString("errMsg");
    base.__Message.Clear();
    return __result;
  }

}

  /// <summary>
  /// This factory constructs the proxy and returns it typed only as IGridLoayOutServer, so callers
  /// depend on the interface rather than on this proxy class.
  /// </summary>
  public class CoGridLoayOutServer {
    public static IGridLoayOutServer Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
      return new GridLoayOutServer_Proxy(aMessage, aClientChannel);
    }


    /// <summary>
    /// This variant builds the proxy from an existing IRemoteService instead of from a message and
    /// channel.
    /// </summary>
    public static IGridLoayOutServer Create(RemObjects.SDK.IRemoteService aRemoteService) {
      return new GridLoayOutServer_Proxy(aRemoteService);
    }
  }


}
