/*
 * Client-side RemObjects SDK proxy for ImportHistoryDataService. Each method writes its arguments
 * into the proxy's shared request message, sends it over the client channel, and reads the result
 * and out values from the reply in the same message. Parameter names and types must match the
 * service's declaration. The message is cleared after each call so the next call starts from an
 * empty message.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace ContractMgrService.ROService.ImportDataServer {
  /// <summary />
  public class ImportHistoryDataService_Proxy : Proxy, IImportHistoryDataService {

    /// <summary />
    public ImportHistoryDataService_Proxy(IMessage aMessage, IClientChannel aClientChannel) 
            : base(aMessage, aClientChannel) {
    }

    /// <summary />
    public ImportHistoryDataService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) 
            : base(aMessage, aClientChannel, aOverrideInterfaceName) {
    }

    /// <summary />
    public ImportHistoryDataService_Proxy(IRemoteService aRemoteService) 
            : base(aRemoteService) {
    }

    /// <summary />
    public ImportHistoryDataService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) 
            : base(aRemoteService, aOverrideInterfaceName) {
    }

    /// <summary>
    /// Names the service interface this proxy targets; the constructors taking
    /// aOverrideInterfaceName hand a different name to the base Proxy.
    /// </summary>
    protected override string __GetInterfaceName() {
      return "ImportHistoryDataService";
    }



    /// <summary>获取导入的栏位信息</summary>
    /// <param name="funId">目的模块ID</param>
    /// <param name="language">语言</param>
    /// <param name="userID">用户名</param>
    public virtual bool GetDataItem(int funId, string language, string userID, out string dataXml, out string errMsg) {
      // The request names the service, the active interface and the method, and must be
      // initialized before any argument is written.
      __Message.InitializeRequestMessage(__ClientChannel, "ImportHistoryDataService", this.__GetActiveInterfaceName(), "GetDataItem");
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("language", language);
      __Message.WriteAnsiString("userID", userID);
      // Finalizing closes the request; Dispatch sends it, and the reply is then read from the same
      // message object.
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Reply values are read by name: the return value as Result, then each out parameter.
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing resets the message that all calls on this proxy share.
      __Message.Clear();
      return __result;
    }

    /// <summary>获取导入的数据</summary>
    public virtual bool GetImportData(int sourceMasterTableGNID, string sourceTableKeyFieldValue, int destTableGNID, GetDataType getDataType, bool isValidateData, out string masterTableMapFieldData, out string detailTableMapFieldData, out string errMsg) {
      __Message.InitializeRequestMessage(__ClientChannel, "ImportHistoryDataService", this.__GetActiveInterfaceName(), "GetImportData");
      __Message.WriteInt32("sourceMasterTableGNID", sourceMasterTableGNID);
      __Message.WriteAnsiString("sourceTableKeyFieldValue", sourceTableKeyFieldValue);
      __Message.WriteInt32("destTableGNID", destTableGNID);
      // The enum has no dedicated writer, so it goes through the general Write with its type and
      // the default streaming format.
      __Message.Write("getDataType", (object)getDataType, typeof(GetDataType), RemObjects.SDK.StreamingFormat.Default);
      __Message.WriteBoolean("isValidateData", isValidateData);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Both mapped-field strings come back in one reply, together with the status and the error
      // text.
      bool __result = __Message.ReadBoolean("Result");
      masterTableMapFieldData = __Message.ReadAnsiString("masterTableMapFieldData");
      detailTableMapFieldData = __Message.ReadAnsiString("detailTableMapFieldData");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    /// <summary>获取历史被引用单据信息</summary>
    public virtual bool GetCiteBillInfo(int mainFunId, int citeFunId, out string dataXml, out string errMsg) {
      // Same pattern with two integer module IDs and no string arguments.
      __Message.InitializeRequestMessage(__ClientChannel, "ImportHistoryDataService", this.__GetActiveInterfaceName(), "GetCiteBillInfo");
      __Message.WriteInt32("mainFunId", mainFunId);
      __Message.WriteInt32("citeFunId", citeFunId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
  }
}
