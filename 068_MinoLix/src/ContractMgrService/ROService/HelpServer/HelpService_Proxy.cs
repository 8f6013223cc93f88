/*
 * Client-side proxy that turns each IHelpService call into a RemObjects SDK request message and
 * returns the server's reply. Every method runs the same sequence on the message and channel held
 * by the base Proxy. It starts the request, writes the inputs by name, finalizes, dispatches over
 * the client channel, reads "Result" and any out values by name, then clears the message. Because
 * all methods of an instance use the same base message object, that final Clear leaves it empty
 * for the next request. CoHelpService is a small factory that builds the proxy and returns it
 * typed as IHelpService.
 */
using System;

using RemObjects.SDK;

namespace ContractMgrService.ROService.HelpServer {
  #region HelpService_Proxy

  public class HelpService_Proxy : RemObjects.SDK.Proxy, IHelpService, RemObjects.SDK.IROService {
    /// <summary>
    /// Takes the message format and client channel directly and passes both to the base Proxy.
    /// </summary>
    public HelpService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { 
      }
    //This constructor is used to generate additional Proxy instances of correct Kind for eg. Back-End callin
    public HelpService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { 
      }
    /// <summary>
    /// Passes a remote service object to the base Proxy instead of a separate message and channel.
    /// </summary>
    public HelpService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) { 
      }
    /// <summary>
    /// Same as the remote-service constructor, but also hands the base an interface name to use in
    /// place of the default one.
    /// </summary>
    public HelpService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { 
      }    
    /// <summary>
    /// Supplies "HelpService" as this proxy's interface name to the base. The requests below do not
    /// use this string directly; they ask the base for the active interface name.
    /// </summary>
    protected override String __GetInterfaceName() {
      return "HelpService";
      }
    public virtual bool GetOnLineEmployee(out string dataXml, out string errMsg) {
      // Starts a request named "GetOnLineEmployee" with "HelpServer", the active interface name
      // and the method name. This call sends no inputs, so the message is finalized right after.
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"GetOnLineEmployee");
      base.__Message.FinalizeMessage();
      // Dispatch sends the finalized request over the channel. When it returns, the same message
      // object holds the reply that is read below.
      base.__ClientChannel.Dispatch(base.__Message);
      // Reply values are read by name: "Result" first, then the out parameters in declared order.
      // These names must match the ones the server writes.
      bool __result = base.__Message.ReadBoolean(@"Result");
      dataXml = base.__Message.ReadAnsiString(@"dataXml");
      errMsg = base.__Message.ReadAnsiString(@"errMsg");
      // Clear resets the shared message so the next call on this proxy starts from an empty
      // request.
      base.__Message.Clear();
      return __result;
      }
    public virtual bool DeleteOnLineEmployee(string userId, out string errMsg) {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"DeleteOnLineEmployee");
      // Inputs are written by name, with the same names and types the server expects. Strings are
      // sent as Ansi strings.
      base.__Message.WriteAnsiString("userId", userId);
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool __result = base.__Message.ReadBoolean(@"Result");
      errMsg = base.__Message.ReadAnsiString(@"errMsg");
      base.__Message.Clear();
      return __result;
      }
    /// <summary>
    /// Same sequence with six inputs. The five strings are written first, then checkFlag with
    /// WriteBoolean; only errMsg comes back besides the result.
    /// </summary>
    public virtual bool AddPost(string country, string province, string city, string postalcode, string phoneCode, bool checkFlag, out string errMsg) {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"AddPost");
      base.__Message.WriteAnsiString("country", country);
      base.__Message.WriteAnsiString("province", province);
      base.__Message.WriteAnsiString("city", city);
      base.__Message.WriteAnsiString("postalcode", postalcode);
      base.__Message.WriteAnsiString("phoneCode", phoneCode);
      base.__Message.WriteBoolean("checkFlag", checkFlag);
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool __result = base.__Message.ReadBoolean(@"Result");
      errMsg = base.__Message.ReadAnsiString(@"errMsg");
      base.__Message.Clear();
      return __result;
      }
    public virtual bool GetPostById(int ID, out string dataXml, out string errMsg) {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"GetPostById");
      // ID is sent as a 32-bit integer; the reply carries dataXml and errMsg.
      base.__Message.WriteInt32("ID", ID);
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool __result = base.__Message.ReadBoolean(@"Result");
      dataXml = base.__Message.ReadAnsiString(@"dataXml");
      errMsg = base.__Message.ReadAnsiString(@"errMsg");
      base.__Message.Clear();
      return __result;
      }
    public virtual bool DeletePostById(int ID, out string errMsg) {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"DeletePostById");
      base.__Message.WriteInt32("ID", ID);
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool __result = base.__Message.ReadBoolean(@"Result");
      errMsg = base.__Message.ReadAnsiString(@"errMsg");
      base.__Message.Clear();
      return __result;
      }
    /// <summary>
    /// Sends ID first, then the same five strings and flag as AddPost in the same order.
    /// </summary>
    public virtual bool UpdatePostById(int ID, string country, string province, string city, string postalcode, string phoneCode, bool checkFlag, out string errMsg) {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"UpdatePostById");
      base.__Message.WriteInt32("ID", ID);
      base.__Message.WriteAnsiString("country", country);
      base.__Message.WriteAnsiString("province", province);
      base.__Message.WriteAnsiString("city", city);
      base.__Message.WriteAnsiString("postalcode", postalcode);
      base.__Message.WriteAnsiString("phoneCode", phoneCode);
      base.__Message.WriteBoolean("checkFlag", checkFlag);
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool __result = base.__Message.ReadBoolean(@"Result");
      errMsg = base.__Message.ReadAnsiString(@"errMsg");
      base.__Message.Clear();
      return __result;
      }
    public virtual bool GetProvinceItems(out string dataXml, out string errMsg) {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"GetProvinceItems");
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool __result = base.__Message.ReadBoolean(@"Result");
      dataXml = base.__Message.ReadAnsiString(@"dataXml");
      errMsg = base.__Message.ReadAnsiString(@"errMsg");
      base.__Message.Clear();
      return __result;
      }
    /// <summary>
    /// Three search strings are sent in the order searchWay, searchType, searchValue.
    /// </summary>
    public virtual bool GetPost(string searchWay, string searchType, string searchValue, out string dataXml, out string errMsg) {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"GetPost");
      base.__Message.WriteAnsiString("searchWay", searchWay);
      base.__Message.WriteAnsiString("searchType", searchType);
      base.__Message.WriteAnsiString("searchValue", searchValue);
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool __result = base.__Message.ReadBoolean(@"Result");
      dataXml = base.__Message.ReadAnsiString(@"dataXml");
      errMsg = base.__Message.ReadAnsiString(@"errMsg");
      base.__Message.Clear();
      return __result;
      }
    public virtual bool GetPostOrderById(out string dataXml, out string errMsg) {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"GetPostOrderById");
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool __result = base.__Message.ReadBoolean(@"Result");
      dataXml = base.__Message.ReadAnsiString(@"dataXml");
      errMsg = base.__Message.ReadAnsiString(@"errMsg");
      base.__Message.Clear();
      return __result;
      }
    /// <summary>
    /// Sends currentField, country and province, in that order, and reads the reply as XML text
    /// plus an error message.
    /// </summary>
    public virtual bool GetProvinceOrCityInfo(string currentField, string country, string province, out string dataXml, out string errMsg) {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"GetProvinceOrCityInfo");
      base.__Message.WriteAnsiString("currentField", currentField);
      base.__Message.WriteAnsiString("country", country);
      base.__Message.WriteAnsiString("province", province);
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool __result = base.__Message.ReadBoolean(@"Result");
      dataXml = base.__Message.ReadAnsiString(@"dataXml");
      errMsg = base.__Message.ReadAnsiString(@"errMsg");
      base.__Message.Clear();
      return __result;
      }
    /// <summary>
    /// Unlike the other calls there is no errMsg: the only reply value read is "Result".
    /// </summary>
    public virtual bool UpdateCheck(int id) {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"UpdateCheck");
      base.__Message.WriteInt32("id", id);
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool __result = base.__Message.ReadBoolean(@"Result");
      base.__Message.Clear();
      return __result;
      }
    /// <summary>
    /// Sends country, province and city, and reads back the boolean result and errMsg.
    /// </summary>
    public virtual bool CheckedExistPost(string country, string province, string city, out string errMsg) {
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "HelpServer", base.__GetActiveInterfaceName(), @"CheckedExistPost");
      base.__Message.WriteAnsiString("country", country);
      base.__Message.WriteAnsiString("province", province);
      base.__Message.WriteAnsiString("city", city);
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool __result = base.__Message.ReadBoolean(@"Result");
      errMsg = base.__Message.ReadAnsiString(@"errMsg");
      base.__Message.Clear();
      return __result;
      }
    }

  #endregion HelpService_Proxy

  #region CoHelpService

  /// <summary>
  /// Factory that hides the concrete proxy. Both overloads mirror the matching HelpService_Proxy
  /// constructors and return the proxy typed as IHelpService.
  /// </summary>
  public class CoHelpService {
    public static IHelpService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
      return new HelpService_Proxy(aMessage, aClientChannel);
      }
    public static IHelpService Create(RemObjects.SDK.IRemoteService aRemoteService) {
      return new HelpService_Proxy(aRemoteService);
      }
    }

  #endregion CoHelpService
} // ContractMgrService.ROService.HelpServer
