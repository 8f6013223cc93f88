/*
 * Client-side proxy for a remote service that loads history-version data as XML strings. Each
 * proxy method starts a request on the shared __Message, writes its inputs by name, finalizes the
 * message and dispatches it over the client channel. It then reads Result followed by the out
 * values from the same message, and clears the message for the next call. Every method returns the
 * server's Result flag, with errMsg carrying the server's message. CoHistroyVerMangerService only
 * wraps two of the proxy constructors, so callers receive the interface type.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.Logic.Data.HistroyVerManger
{
  #region Interface

  /// <summary>
  /// Implements remote interface for Proxy/Dispatcher
  /// </summary>
  public partial interface IHistroyVerMangerService
  {
    [RemoteMethod]
    bool Load(int funId, string keyValue, string partType, out string dataXml, out string errMsg);

    [RemoteMethod]
    bool LoadModifyData(string id, int funId, out string modifyDataXml, out string errMsg);

    [RemoteMethod]
    bool LoadAllData(string id, int funId, out string mainDataXml, out string detailDataXml, out string errMsg);
  }

  #endregion Interface

  #region Proxy

  public class HistroyVerMangerService_Proxy : Proxy, IHistroyVerMangerService, IROService
  {
    public HistroyVerMangerService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
      : base(aMessage, aClientChannel)
    {
    }

    public HistroyVerMangerService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
      : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }

    public HistroyVerMangerService_Proxy(IRemoteService aRemoteService)
      : base(aRemoteService)
    {
    }

    public HistroyVerMangerService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
      : base(aRemoteService, aOverrideInterfaceName)
    {
    }

    protected override string __GetInterfaceName()
    {
      // This is the same name as the service named in each request below.
      return "HistroyVerMangerService";
    }

    public virtual bool Load(int funId, string keyValue, string partType, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "HistroyVerMangerService", __GetActiveInterfaceName(), "Load");
      // Arguments are written by name after InitializeRequestMessage and before FinalizeMessage.
      // keyValue and partType are sent as ANSI strings.
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("keyValue", keyValue);
      __Message.WriteAnsiString("partType", partType);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Dispatch leaves the reply in __Message, so Result and the out values are read back from it
      // after the call returns.
      bool result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing resets the shared message so the next call on this proxy starts from an empty
      // request.
      __Message.Clear();
      return result;
    }

    public virtual bool LoadModifyData(string id, int funId, out string modifyDataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "HistroyVerMangerService", __GetActiveInterfaceName(), "LoadModifyData");
      // Unlike Load, this method writes the record id before funId.
      __Message.WriteAnsiString("id", id);
      __Message.WriteInt32("funId", funId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool result = __Message.ReadBoolean("Result");
      modifyDataXml = __Message.ReadAnsiString("modifyDataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }

    public virtual bool LoadAllData(string id, int funId, out string mainDataXml, out string detailDataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "HistroyVerMangerService", __GetActiveInterfaceName(), "LoadAllData");
      __Message.WriteAnsiString("id", id);
      __Message.WriteInt32("funId", funId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // The main data and the detail data come back as two separate XML strings, read in the order
      // mainDataXml, detailDataXml, errMsg.
      bool result = __Message.ReadBoolean("Result");
      mainDataXml = __Message.ReadAnsiString("mainDataXml");
      detailDataXml = __Message.ReadAnsiString("detailDataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return result;
    }
  }

  public class CoHistroyVerMangerService
  {
    /// <summary>
    /// Returns the interface type so callers need not depend on the proxy class. The caller must
    /// build both the message and the channel for this overload.
    /// </summary>
    public static IHistroyVerMangerService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new HistroyVerMangerService_Proxy(aMessage, aClientChannel);
    }

    public static IHistroyVerMangerService Create(IRemoteService aRemoteService)
    {
      return new HistroyVerMangerService_Proxy(aRemoteService);
    }
  }

  #endregion Proxy

}
