/*
 * Gives a client a typed way to call the remote GanttService. The interface declares the single
 * operation, and the proxy turns a call into a request message sent over a client channel, then
 * copies the reply into the out parameters. CoGanttService builds that proxy, so callers only see
 * IGanttService. A call sends just NodePlanID and gets back a success flag, three XML strings and
 * an error message.
 */
using System;
using System.CodeDom;
namespace ContractMgrService.ROService.GanttService
{
  #region	Interface
  
  public interface IGanttService : RemObjects.SDK.IROService
  {
    bool GetGanttDS(string NodePlanID,out string pDataXml, out string pdDataXml, out string paDataXml, out string ErrMsg);
  }
  
  #endregion
  #region	Proxy
  
  public class GanttService_Proxy : RemObjects.SDK.Proxy, IGanttService
  {
    #region construction
    // constructors
    public GanttService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }
    /// <summary>
    /// Overloads that take aOverrideInterfaceName send the call under that name instead of the one
    /// returned by __GetInterfaceName.
    /// </summary>
    public GanttService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }
    public GanttService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) { }
    public GanttService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { }
    #endregion
    #region Name/ServiceID
    // GetName/ServiceID
    protected override String __GetInterfaceName()
    {
      return "GanttService";
    }
    #endregion
    #region GetGanttDS
    // Implements GetGanttDS as defined in IGanttService
    public virtual bool GetGanttDS(string NodePlanID,out string pDataXml, out string pdDataXml, out string paDataXml, out string ErrMsg)
    {
      // The interface name comes from __GetActiveInterfaceName rather than the literal below, so a
      // constructor override takes effect here.
      __Message.InitializeRequestMessage(__ClientChannel, "Gantt", __GetActiveInterfaceName(), "GetGanttDS");
      __Message.WriteAnsiString("NodePlanID", NodePlanID);
      __Message.FinalizeMessage();
      // The reply is read from this same message right after Dispatch returns; if Dispatch throws,
      // no out value reaches the caller and Clear is skipped.
      __ClientChannel.Dispatch(__Message);
      // Result is read first, then the three XML strings and ErrMsg, each looked up by its name in
      // the reply.
      bool __result = __Message.ReadBoolean("Result");
      pDataXml = __Message.ReadAnsiString("pDataXml");
      pdDataXml = __Message.ReadAnsiString("pdDataXml");
      paDataXml = __Message.ReadAnsiString("paDataXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      // Clearing after the reads empties the message so the proxy can reuse it for its next call.
      __Message.Clear();
      return __result;
    }
    #endregion
  }
  #endregion
  #region	ClassFactory
  
  public class CoGanttService
  {
    /// <summary>
    /// Returns the interface type, so callers do not depend on GanttService_Proxy directly.
    /// </summary>
    public static IGanttService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new GanttService_Proxy(aMessage, aClientChannel);
    }
    public static IGanttService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new GanttService_Proxy(aRemoteService);
    }
  }
  #endregion
}
