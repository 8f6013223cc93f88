/*
 * Client proxy and factory for a remote ColumnVisibilityConfigService, using RemObjects SDK. Every
 * method follows one fixed sequence on the proxy's single __Message: start the request, write
 * typed inputs by name, finalize, dispatch, read the Boolean Result and then the out strings, and
 * clear. The integer inputs are written as Int32. The DataXml outputs are read as UTF-8, and the
 * other strings as Ansi. CoColumnVisibilityConfigService returns the proxy typed as
 * IColumnVisibilityConfigService.
 */
namespace Your.Namespaces.Goes.Here
{
  using RemObjects.SDK;

  /// <summary>
  /// Dispatch is synchronous and loads the reply into the same message, so the reads come straight
  /// after it.
  /// </summary>
  public class ColumnVisibilityConfigService_Proxy : Proxy, IColumnVisibilityConfigService, IROService
  {
    public ColumnVisibilityConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    {
    }

    /// <summary>
    /// A non-null override name is what __GetActiveInterfaceName supplies to each request in place
    /// of the default below.
    /// </summary>
    public ColumnVisibilityConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }

    public ColumnVisibilityConfigService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
    {
    }

    public ColumnVisibilityConfigService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {
    }

    /// <summary>
    /// This is the default interface name. The requests below pass the different fixed string
    /// "ColumnVisibilityConfigServer" as their first name argument, next to this one.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "ColumnVisibilityConfigService";
    }

    
    /// <summary>
    /// FunCode is written as Int32 before UserId. The visible-field text is read back as Ansi, not
    /// UTF-8.
    /// </summary>
    public virtual bool GetCurrentMainVisibleField(int FunCode, string UserId, out string CurrentMainVisibleField, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "ColumnVisibilityConfigServer", __GetActiveInterfaceName(), "GetCurrentMainVisibleField");
      __Message.WriteInt32("FunCode", FunCode);
      __Message.WriteAnsiString("UserId", UserId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Result must be read before the out values, and each read name and type must match the
      // service definition. For example, reading DataXml as Ansi when the server sends UTF-8 would
      // break decoding.
      var __result = __Message.ReadBoolean("Result");
      CurrentMainVisibleField = __Message.ReadAnsiString("CurrentMainVisibleField");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      // Clearing resets the shared message for the next call. If Dispatch throws, this is skipped
      // and the out values stay unassigned.
      __Message.Clear();
      return __result;
    }

    
    /// <summary>
    /// This overload is keyed by both function code and user. The one below uses the function code
    /// alone.
    /// </summary>
    public virtual bool GetEMLoadSearchFieldConfigByUser(int FunCode, string UserId, out string DataXml, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "ColumnVisibilityConfigServer", __GetActiveInterfaceName(), "GetEMLoadSearchFieldConfigByUser");
      __Message.WriteInt32("FunCode", FunCode);
      __Message.WriteAnsiString("UserId", UserId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      // DataXml is read as UTF-8, unlike ErrMsg, so the two reads cannot swap decoders.
      DataXml = __Message.ReadUtf8String("DataXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }

    
    /// <summary>
    /// This is the same reply shape as GetEMLoadSearchFieldConfigByUser, without the UserId input.
    /// </summary>
    public virtual bool GetEMLoadSearchFieldConfigByFuncCode(int FunCode, out string DataXml, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "ColumnVisibilityConfigServer", __GetActiveInterfaceName(), "GetEMLoadSearchFieldConfigByFuncCode");
      __Message.WriteInt32("FunCode", FunCode);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      DataXml = __Message.ReadUtf8String("DataXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }

    
    /// <summary>
    /// iPage is sent as Int32 after UserId to pick which detail page's field list is returned as
    /// XML.
    /// </summary>
    public virtual bool GetEMDetailOutFieldListByUserAndPage(int FunCode, string UserId, int iPage, out string DataXml, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "ColumnVisibilityConfigServer", __GetActiveInterfaceName(), "GetEMDetailOutFieldListByUserAndPage");
      __Message.WriteInt32("FunCode", FunCode);
      __Message.WriteAnsiString("UserId", UserId);
      __Message.WriteInt32("iPage", iPage);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      DataXml = __Message.ReadUtf8String("DataXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }

    
    /// <summary>
    /// This takes a table or view name and returns its structure as UTF-8 XML.
    /// </summary>
    public virtual bool GetTableSchema(string TableOrViewName, out string DataXml, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "ColumnVisibilityConfigServer", __GetActiveInterfaceName(), "GetTableSchema");
      __Message.WriteAnsiString("TableOrViewName", TableOrViewName);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      DataXml = __Message.ReadUtf8String("DataXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }

    
    /// <summary>
    /// Argument order here is funcode, visiblefield, userid. UpdateMainVisibleField takes FunCode,
    /// UserId, visiblefields instead, so callers switching between them must reorder their
    /// arguments.
    /// </summary>
    public virtual bool SaveMainVisibleField(int funcode, string visiblefield, string userid, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "ColumnVisibilityConfigServer", __GetActiveInterfaceName(), "SaveMainVisibleField");
      __Message.WriteInt32("funcode", funcode);
      __Message.WriteAnsiString("visiblefield", visiblefield);
      __Message.WriteAnsiString("userid", userid);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }

    
    /// <summary>
    /// The user id is written before the field list, the reverse of SaveMainVisibleField.
    /// </summary>
    public virtual bool UpdateMainVisibleField(int FunCode, string UserId, string visiblefields, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "ColumnVisibilityConfigServer", __GetActiveInterfaceName(), "UpdateMainVisibleField");
      __Message.WriteInt32("FunCode", FunCode);
      __Message.WriteAnsiString("UserId", UserId);
      __Message.WriteAnsiString("visiblefields", visiblefields);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }

    
    /// <summary>
    /// This matches UpdateMainVisibleField, with ipage written last as Int32.
    /// </summary>
    public virtual bool UpdateDetailVisibleField(int FunCode, string UserId, string visiblefields, int ipage, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "ColumnVisibilityConfigServer", __GetActiveInterfaceName(), "UpdateDetailVisibleField");
      __Message.WriteInt32("FunCode", FunCode);
      __Message.WriteAnsiString("UserId", UserId);
      __Message.WriteAnsiString("visiblefields", visiblefields);
      __Message.WriteInt32("ipage", ipage);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }

    
    /// <summary>
    /// It takes the same inputs as GetEMDetailOutFieldListByUserAndPage, but returns the
    /// visible-field text as Ansi in CurrentVisibleField instead of UTF-8 XML.
    /// </summary>
    public virtual bool GetEMDetailOutFieldList(int FunCode, string UserId, int iPage, out string CurrentVisibleField, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "ColumnVisibilityConfigServer", __GetActiveInterfaceName(), "GetEMDetailOutFieldList");
      __Message.WriteInt32("FunCode", FunCode);
      __Message.WriteAnsiString("UserId", UserId);
      __Message.WriteInt32("iPage", iPage);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      CurrentVisibleField = __Message.ReadAnsiString("CurrentVisibleField");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }

    
    /// <summary>
    /// This mirrors SaveMainVisibleField's order, funcode, visiblefield, userid, and then adds
    /// ipage as the last Int32.
    /// </summary>
    public virtual bool SaveDetailVisibleField(int funcode, string visiblefield, string userid, int ipage, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(this.__ClientChannel, "ColumnVisibilityConfigServer", __GetActiveInterfaceName(), "SaveDetailVisibleField");
      __Message.WriteInt32("funcode", funcode);
      __Message.WriteAnsiString("visiblefield", visiblefield);
      __Message.WriteAnsiString("userid", userid);
      __Message.WriteInt32("ipage", ipage);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }
    
  }

  /// <summary>
  /// Each Create call builds a new proxy. The aRemoteService overload leaves the message and
  /// channel setup to the remote service object.
  /// </summary>
  public class CoColumnVisibilityConfigService
  {
    public static IColumnVisibilityConfigService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new ColumnVisibilityConfigService_Proxy(aMessage, aClientChannel);
    }

    public static IColumnVisibilityConfigService Create(IRemoteService aRemoteService)
    {
      return new ColumnVisibilityConfigService_Proxy(aRemoteService);
    }
  }


}
