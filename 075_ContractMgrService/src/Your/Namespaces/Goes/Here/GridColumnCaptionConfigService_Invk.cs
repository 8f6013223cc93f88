/*
 * RemObjects SDK plumbing for two remote services. On the server side, each static Invoke_ method
 * of the invoker reads the request's named parameters from the IMessage and casts the service
 * instance to IGridColumnCaptionConfigService to call the matching method. It then reuses the same
 * message as the reply: it initializes the response, writes Result followed by the out values, and
 * finalizes it. The activator returns a new GridColumnCaptionConfigService for each CreateInstance
 * call. On the client side, SysFreeGridConfigService_Proxy follows the same write, dispatch and
 * read order for ISysFreeGridConfigService, and CoSysFreeGridConfigService only wraps two of its
 * constructors.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;
namespace Your.Namespaces.Goes.Here {
  /// <summary>
  /// The class has no fields; every Invoke_ method is static and works only on the message and the
  /// instance it is given.
  /// </summary>
  [Invoker]
  public class GridColumnCaptionConfigService_Invoker : Invoker {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public GridColumnCaptionConfigService_Invoker()
    {    
     
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpdateDetailGridViewCaption(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // Parameters are read before the service call and in the operation's parameter order: funId
      // is an Int32 and the remaining three are ANSI strings.
      Int32 funId = __Message.ReadInt32("funId");
      String fieldName = __Message.ReadAnsiString("fieldName");
      String updateLanguageField = __Message.ReadAnsiString("updateLanguageField");
      String languageFieldValue = __Message.ReadAnsiString("languageFieldValue");
      Boolean __Result;
      String errMsg;
        // The cast throws InvalidCastException if the activated instance does not implement
        // IGridColumnCaptionConfigService.
        __Result = ((IGridColumnCaptionConfigService)__Instance).UpdateDetailGridViewCaption(funId, fieldName, updateLanguageField, languageFieldValue, out errMsg);
      // The request message is turned into the response from here on, so every request value has
      // to be read before this call.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "GridColumnCaptionConfigServer", "GridColumnCaptionConfigService", "UpdateDetailGridViewCaption");
      // Result is written first, then the out values, and FinalizeMessage closes the reply; the
      // proxy side reads them back in that same order.
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      // No special response options are requested by any operation in this invoker.
      __oResponseOptions = ResponseOptions.None;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpdateMainGridViewCaption(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      Int32 funId = __Message.ReadInt32("funId");
      String fieldName = __Message.ReadAnsiString("fieldName");
      String updateLanguageFieldName = __Message.ReadAnsiString("updateLanguageFieldName");
      String fieldLanguageCaption = __Message.ReadAnsiString("fieldLanguageCaption");
      Boolean allowSearch = __Message.ReadBoolean("allowSearch");
      Int32 serialNumber = __Message.ReadInt32("serialNumber");
      Boolean __Result;
      String errMsg;
        // Besides the caption strings, this operation carries allowSearch and serialNumber, which
        // are read after the strings in the same order as the call's arguments.
        __Result = ((IGridColumnCaptionConfigService)__Instance).UpdateMainGridViewCaption(funId, fieldName, updateLanguageFieldName, fieldLanguageCaption, allowSearch, serialNumber, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "GridColumnCaptionConfigServer", "GridColumnCaptionConfigService", "UpdateMainGridViewCaption");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpdataDetailVindicatorGridColumnCaption(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // This operation reads seven values, ending with three Boolean flags.
      Int32 funId = __Message.ReadInt32("funId");
      String fieldName = __Message.ReadAnsiString("fieldName");
      String updateLanguageFieldName = __Message.ReadAnsiString("updateLanguageFieldName");
      String languageFieldValue = __Message.ReadAnsiString("languageFieldValue");
      Boolean fieldVisibility = __Message.ReadBoolean("fieldVisibility");
      Boolean fieldReadOnly = __Message.ReadBoolean("fieldReadOnly");
      Boolean fieldMustFill = __Message.ReadBoolean("fieldMustFill");
      Boolean __Result;
      String errMsg;
        // The three Boolean flags are passed as visibility, read-only, must-fill; because all
        // three share one type, reordering these reads would move values between them without any
        // error.
        __Result = ((IGridColumnCaptionConfigService)__Instance).UpdataDetailVindicatorGridColumnCaption(funId, fieldName, updateLanguageFieldName, languageFieldValue, fieldVisibility, fieldReadOnly, fieldMustFill, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "GridColumnCaptionConfigServer", "GridColumnCaptionConfigService", "UpdataDetailVindicatorGridColumnCaption");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetTableSchema(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // tableOrViewName is the only input, and it goes to GetTableSchema unchanged.
      String tableOrViewName = __Message.ReadAnsiString("tableOrViewName");
      Boolean __Result;
      string dataXml;
      String errMsg;
        // dataXml and errMsg are both out values, and the reply carries them after Result in that
        // order.
        __Result = ((IGridColumnCaptionConfigService)__Instance).GetTableSchema(tableOrViewName, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "GridColumnCaptionConfigServer", "GridColumnCaptionConfigService", "GetTableSchema");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpdateMainGridViewCaptionByDataXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // The using block keeps the ObjectDisposer alive until the reply has been finalized and
      // disposes it when the method leaves the block, including on a throw.
      using (ObjectDisposer __Disposer = new ObjectDisposer(1)) {
      Int32 funId = __Message.ReadInt32("funId");
      String language = __Message.ReadAnsiString("language");
      // Only modifyDataXml is read as UTF-8, while language and the other strings are read as
      // ANSI, so the request must encode each field to match.
      String modifyDataXml = __Message.ReadUtf8String("modifyDataXml");
      // The string is registered with the disposer before the service call, so it is covered even
      // if that call throws.
      __Disposer.Add(modifyDataXml);
      Boolean __Result;
      string errMsg;
        __Result = ((IGridColumnCaptionConfigService)__Instance).UpdateMainGridViewCaptionByDataXml(funId, language, modifyDataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "GridColumnCaptionConfigServer", "GridColumnCaptionConfigService", "UpdateMainGridViewCaptionByDataXml");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpdateDetailGridViewCaptionByDataXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      using (ObjectDisposer __Disposer = new ObjectDisposer(1)) {
      Int32 funId = __Message.ReadInt32("funId");
      String language = __Message.ReadAnsiString("language");
      String modifyDataXml = __Message.ReadUtf8String("modifyDataXml");
      // This has the same shape as the main-grid version; only the interface method called and the
      // operation name in the reply differ.
      __Disposer.Add(modifyDataXml);
      Boolean __Result;
      string errMsg;
        __Result = ((IGridColumnCaptionConfigService)__Instance).UpdateDetailGridViewCaptionByDataXml(funId, language, modifyDataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "GridColumnCaptionConfigServer", "GridColumnCaptionConfigService", "UpdateDetailGridViewCaptionByDataXml");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpdataDetailVindicatorGridColumnCaptionByDataXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      Int32 funId = __Message.ReadInt32("funId");
      String language = __Message.ReadAnsiString("language");
      // Unlike the other two ByDataXml operations, this one reads modifyDataXml as ANSI and uses
      // no ObjectDisposer.
      String modifyDataXml = __Message.ReadAnsiString("modifyDataXml");
      Boolean __Result;
      string errMsg;
        __Result = ((IGridColumnCaptionConfigService)__Instance).UpdataDetailVindicatorGridColumnCaptionByDataXml(funId, language, modifyDataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "GridColumnCaptionConfigServer", "GridColumnCaptionConfigService", "UpdataDetailVindicatorGridColumnCaptionByDataXml");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// errMsg is an out value of the call and goes back in the reply after Result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpgradeViewField(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // funId and then viewName are the only inputs, and both go unchanged to UpgradeViewField.
      Int32 funId = __Message.ReadInt32("funId");
      String viewName = __Message.ReadAnsiString("viewName");
      String errMsg;
      // Result is declared and assigned in one step here; the reply carries only Result and
      // errMsg, with no dataXml.
      Boolean __Result = ((IGridColumnCaptionConfigService)__Instance).UpgradeViewField(funId, viewName, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "GridColumnCaptionConfigServer", "GridColumnCaptionConfigService", "UpgradeViewField");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetFormDetailGridUIControlData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // Here language comes before funId, so the reads follow this operation's own signature
      // rather than the funId-first order of the update operations.
      String language = __Message.ReadAnsiString("language");
      Int32 funId = __Message.ReadInt32("funId");
      Boolean __Result;
      string dataXml;
      String errMsg;
        __Result = ((IGridColumnCaptionConfigService)__Instance).GetFormDetailGridUIControlData(language, funId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "GridColumnCaptionConfigServer", "GridColumnCaptionConfigService", "GetFormDetailGridUIControlData");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetSysBaseViewFindConfigData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // language and viewName are ANSI strings read before the isDetail flag.
      String language = __Message.ReadAnsiString("language");
      String viewName = __Message.ReadAnsiString("viewName");
      // isDetail is passed through unchanged; this invoker does not choose between main and detail
      // data itself.
      Boolean isDetail = __Message.ReadBoolean("isDetail");
      Boolean __Result;
      string dataXml;
      String errMsg;
        __Result = ((IGridColumnCaptionConfigService)__Instance).GetSysBaseViewFindConfigData(language, viewName, isDetail, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "GridColumnCaptionConfigServer", "GridColumnCaptionConfigService", "GetSysBaseViewFindConfigData");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }
  }

  [Activator]
  public class GridColumnCaptionConfigService_Activator : ServiceActivator {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public GridColumnCaptionConfigService_Activator()
    {    
     
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IROService CreateInstance() {
      // A new instance is returned on every call, so no service state is shared between instances
      // created through this activator.
      return new GridColumnCaptionConfigService();
    }
  }
}
namespace Your.Namespaces.Goes.Here {
  
  /// <summary>
  /// Each method fills the inherited __Message, dispatches it on __ClientChannel, reads the reply
  /// from that same message once Dispatch returns, and then clears it.
  /// </summary>
  public class SysFreeGridConfigService_Proxy : Proxy, ISysFreeGridConfigService {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SysFreeGridConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SysFreeGridConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SysFreeGridConfigService_Proxy(IRemoteService aRemoteService) : base(aRemoteService) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SysFreeGridConfigService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { }
    /// <summary>
    /// Requests ask __GetActiveInterfaceName for the interface name instead of calling this method
    /// directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName() {
      return "SysFreeGridConfigService";
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Boolean DeleteSysFreeGridConfig(Int32 funId, String userId, out String errMsg) {
		  // Each request is built in a fixed order: initialize, write each argument, finalize,
		  // then dispatch.
		  __Message.InitializeRequestMessage(__ClientChannel, "SysFreeGridConfigServer", __GetActiveInterfaceName(), "DeleteSysFreeGridConfig");
		  __Message.WriteInt32("funId", funId);
		  __Message.WriteAnsiString("userId", userId);
		  __Message.FinalizeMessage();
		  __ClientChannel.Dispatch(__Message);
			// Reply values are read in the order the invoker pattern writes them: Result first,
			// then each out value.
			Boolean __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			// Clear comes only after all reads, because the out values are taken from this same
			// message.
			__Message.Clear();
			return __Result;
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Boolean SaveSysFreeGridConfig(String ColumnName, String isUse, Int32 funId, String userId, out String errMsg) {
		  __Message.InitializeRequestMessage(__ClientChannel, "SysFreeGridConfigServer", __GetActiveInterfaceName(), "SaveSysFreeGridConfig");
		  // isUse is sent as an ANSI string, not a Boolean, so the server receives whatever text
		  // the caller passes.
		  __Message.WriteAnsiString("ColumnName", ColumnName);
		  __Message.WriteAnsiString("isUse", isUse);
		  __Message.WriteInt32("funId", funId);
		  __Message.WriteAnsiString("userId", userId);
		  __Message.FinalizeMessage();
		  __ClientChannel.Dispatch(__Message);
			Boolean __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Boolean GetTableSchema(String tableOrViewName, out string dataXml, out String errMsg) {
		  __Message.InitializeRequestMessage(__ClientChannel, "SysFreeGridConfigServer", __GetActiveInterfaceName(), "GetTableSchema");
		  __Message.WriteAnsiString("tableOrViewName", tableOrViewName);
		  __Message.FinalizeMessage();
		  __ClientChannel.Dispatch(__Message);
			Boolean __Result = __Message.ReadBoolean("Result");
			// In the reply, dataXml comes before errMsg, so these two reads cannot be swapped.
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Boolean GetSysFreeGridConfig(Int32 funId, String userId, out string dataXml, out String errMsg) {
		  __Message.InitializeRequestMessage(__ClientChannel, "SysFreeGridConfigServer", __GetActiveInterfaceName(), "GetSysFreeGridConfig");
		  __Message.WriteInt32("funId", funId);
		  __Message.WriteAnsiString("userId", userId);
		  __Message.FinalizeMessage();
		  __ClientChannel.Dispatch(__Message);
			Boolean __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Boolean UpdateSysFreeGridConfig(String countType, String fieldName, Int32 funId, String userId, out String errMsg) {
		  __Message.InitializeRequestMessage(__ClientChannel, "SysFreeGridConfigServer", __GetActiveInterfaceName(), "UpdateSysFreeGridConfig");
		  // countType and fieldName are written before funId and userId, following this method's
		  // parameter list.
		  __Message.WriteAnsiString("countType", countType);
		  __Message.WriteAnsiString("fieldName", fieldName);
		  __Message.WriteInt32("funId", funId);
		  __Message.WriteAnsiString("userId", userId);
		  __Message.FinalizeMessage();
		  __ClientChannel.Dispatch(__Message);
			Boolean __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}
  }
  public class CoSysFreeGridConfigService {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ISysFreeGridConfigService Create(IMessage aMessage, IClientChannel aClientChannel) {
      // The message and channel given here are the ones every call of the returned proxy will use.
      return new SysFreeGridConfigService_Proxy(aMessage, aClientChannel);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ISysFreeGridConfigService Create(IRemoteService aRemoteService) {
      return new SysFreeGridConfigService_Proxy(aRemoteService);
    }
  }
}
