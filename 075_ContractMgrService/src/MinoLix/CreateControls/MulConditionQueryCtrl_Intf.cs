/*
 * Client contract and RemObjects proxy for a remote service that builds a multi-condition query
 * control. It sends a function id, language, user, page and column count, and gets back control
 * XML, a row count and an error message.
 */
namespace MinoLix.CreateControls
{
  using RemObjects.SDK;

  public interface IMulConditionQueryCtrl : RemObjects.SDK.IROService
  {
    /// <summary>
    /// The return value reports success. errorMsg carries the reason when it is false.
    /// </summary>
    bool CreateControl(
      int EMGNID,
      string language,
      string userCode,
      int currentPage,
      int colCount,
      out string controlXml,
      out int rowCount,
      out string errorMsg);
  }

  public class MulConditionQueryCtrl_Proxy : RemObjects.SDK.Proxy, IMulConditionQueryCtrl
  {
    protected override string __GetInterfaceName() { return "MulConditionQueryCtrl"; }
    
    public MulConditionQueryCtrl_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    {
    }

    /// <summary>
    /// The override name replaces the interface name used when addressing the server.
    /// </summary>
    public MulConditionQueryCtrl_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }

    public MulConditionQueryCtrl_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
    {
    }

    public MulConditionQueryCtrl_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {
    }

    public virtual bool CreateControl(int EMGNID, string language, string userCode, int currentPage, int colCount, out string controlXml, out int rowCount, out string errorMsg)
    {
      // Starts a request aimed at the CreateControl method. Parameters are then written by name,
      // and the server reads them by those names.
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "MulConditionQueryCtrl", this.__GetActiveInterfaceName(), "CreateControl");
      this.__Message.WriteInt32("EMGNID", EMGNID);
      this.__Message.WriteAnsiString("language", language);
      this.__Message.WriteAnsiString("userCode", userCode);
      this.__Message.WriteInt32("currentPage", currentPage);
      this.__Message.WriteInt32("colCount", colCount);
      this.__Message.FinalizeMessage();
      // Dispatch sends the request and blocks until the reply fills the same message, so reads
      // must come after it.
      this.__ClientChannel.Dispatch(this.__Message);
      bool __Result = this.__Message.ReadBoolean("result");
      controlXml = this.__Message.ReadAnsiString("controlXml");
      rowCount = this.__Message.ReadInt32("rowCount");
      errorMsg = this.__Message.ReadAnsiString("errorMsg");
      // Clearing the message after reading lets the proxy reuse it for the next call.
      this.__Message.Clear();
      return __Result;
    }
  }
}
