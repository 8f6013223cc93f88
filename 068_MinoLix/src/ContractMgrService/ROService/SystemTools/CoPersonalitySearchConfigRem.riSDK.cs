/*
 * Client proxy and factory for a remote PersonalitySearchConfigRem service, using RemObjects SDK.
 * Each method runs the same steps on the proxy's single __Message: start a request naming the
 * service and the operation, write the inputs by name, finalize, dispatch over the client channel,
 * then read Result and the out strings before clearing the message. The Boolean Result becomes the
 * method's return value, and the server's error text comes back in errMsg.
 * CoPersonalitySearchConfigRem hands out the proxy typed as the interface, so callers depend only
 * on IPersonalitySearchConfigRem.
 */
namespace ContractMgrService.ROService.SystemTools
{
  using RemObjects.SDK;

  /// <summary>
  /// Every call is synchronous. Dispatch loads the reply into the same message object that carried
  /// the request, so the reads can follow it directly.
  /// </summary>
  public class PersonalitySearchConfigRem_Proxy : Proxy, IPersonalitySearchConfigRem, IROService
  {
    public PersonalitySearchConfigRem_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    {
    }

    /// <summary>
    /// When aOverrideInterfaceName is given, __GetActiveInterfaceName returns it in place of
    /// __GetInterfaceName in every request below.
    /// </summary>
    public PersonalitySearchConfigRem_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }

    public PersonalitySearchConfigRem_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
    {
    }

    public PersonalitySearchConfigRem_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {
    }

    /// <summary>
    /// This is the default interface name, used when no override was given.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "PersonalitySearchConfigRem";
    }

    /// <summary>
    /// The call takes no inputs, so the message is finalized straight after it is started.
    /// </summary>
    public virtual bool GetModulesHaveSearchMode(out string outXml, out string errMsg)
    {
      // The first string is a fixed argument passed next to the active interface name. The
      // operation name must match the server's method text exactly.
      __Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", __GetActiveInterfaceName(), "GetModulesHaveSearchMode");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Values are read by name in the order declared by the service: Result first, then the out
      // parameters. Renaming or reordering them breaks decoding of the reply.
      var __result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clear empties the shared message so the next call on this proxy starts fresh. If Dispatch
      // or a read throws, this line is skipped, the exception reaches the caller and the out
      // values are never assigned.
      __Message.Clear();
      return __result;
    }

    /// <summary>
    /// Inputs go out in the declared order, userId and then searchMode. Only the error text is
    /// returned besides Result.
    /// </summary>
    public virtual bool SaveSearchConfigByUserID(string userId, string searchMode, out string errMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", __GetActiveInterfaceName(), "SaveSearchConfigByUserID");
      __Message.WriteAnsiString("userId", userId);
      __Message.WriteAnsiString("searchMode", searchMode);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    /// <summary>
    /// This works like SaveSearchConfigByUserID, except that GNID is written between userId and
    /// searchMode.
    /// </summary>
    public virtual bool SaveSearchConfigByUserIDAndGNID(string userId, string GNID, string searchMode, out string errMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", __GetActiveInterfaceName(), "SaveSearchConfigByUserIDAndGNID");
      __Message.WriteAnsiString("userId", userId);
      __Message.WriteAnsiString("GNID", GNID);
      __Message.WriteAnsiString("searchMode", searchMode);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    /// <summary>
    /// The language string is the only input. The reply carries outXml followed by errMsg.
    /// </summary>
    public virtual bool GetTableFieldByLanguage(string language, out string outXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", __GetActiveInterfaceName(), "GetTableFieldByLanguage");
      __Message.WriteAnsiString("language", language);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    /// <summary>
    /// This works like GetTableFieldByLanguage, with userId as the input instead of language.
    /// </summary>
    public virtual bool GetInfoFromTableByUserID(string userId, out string outXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", __GetActiveInterfaceName(), "GetInfoFromTableByUserID");
      __Message.WriteAnsiString("userId", userId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    /// <summary>
    /// Both userId and GNID are sent, and the reply text comes back in outStr rather than an XML
    /// field.
    /// </summary>
    public virtual bool GetSeachModeByUserIDAndGNID(string userId, string GNID, out string outStr, out string errMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", __GetActiveInterfaceName(), "GetSeachModeByUserIDAndGNID");
      __Message.WriteAnsiString("userId", userId);
      __Message.WriteAnsiString("GNID", GNID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      outStr = __Message.ReadAnsiString("outStr");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    /// <summary>
    /// Only userId is sent, and the reply holds just Result and errMsg.
    /// </summary>
    public virtual bool AddInfoToTable(string userId, out string errMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", __GetActiveInterfaceName(), "AddInfoToTable");
      __Message.WriteAnsiString("userId", userId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    /// <summary>
    /// The reply's payload field is named dataXml, so the read name differs from the outXml used
    /// above.
    /// </summary>
    public virtual bool GetSearchConfigByUserIDData(string userId, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", __GetActiveInterfaceName(), "GetSearchConfigByUserIDData");
      __Message.WriteAnsiString("userId", userId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    /// <summary>
    /// The whole XML payload is sent as a single Ansi string input.
    /// </summary>
    public virtual bool SaveSearchModeConfig(string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", __GetActiveInterfaceName(), "SaveSearchModeConfig");
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    
  }

  /// <summary>
  /// Both overloads return a new proxy on each call. Nothing is cached or shared between the
  /// proxies it creates.
  /// </summary>
  public class CoPersonalitySearchConfigRem
  {
    public static IPersonalitySearchConfigRem Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new PersonalitySearchConfigRem_Proxy(aMessage, aClientChannel);
    }

    public static IPersonalitySearchConfigRem Create(IRemoteService aRemoteService)
    {
      return new PersonalitySearchConfigRem_Proxy(aRemoteService);
    }
  }


}
