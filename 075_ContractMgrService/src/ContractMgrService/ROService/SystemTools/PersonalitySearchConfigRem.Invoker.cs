/*
 * Server-side dispatch for the PersonalitySearchConfigRem remote service. Each static Invoke_
 * method reads its named request fields from the incoming message and calls the matching method on
 * the service instance through IPersonalitySearchConfigRem. It then rewrites the same message as
 * the reply, carrying a Boolean Result plus whatever out strings the operation has. The activator
 * at the end supplies the service object that these methods receive as __Instance. Every invoker
 * keeps the same order: read inputs (if any), call the service, initialize the response, write
 * outputs, finalize, then set the default response options.
 */
using System;

namespace ContractMgrService.ROService.SystemTools {
  /// <summary>
  /// Holds one static entry per remote operation. The operation name passed to
  /// InitializeResponseMessage in each method must equal the operation that method answers, or the
  /// client receives a reply labelled for another call.
  /// </summary>
  [global::RemObjects.SDK.Server.InvokerAttribute()]
  public class PersonalitySearchConfigRem_Invoker : global::RemObjects.SDK.Server.Invoker {
    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetModulesHaveSearchMode(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      System.Boolean __ret;
      System.String outXml;
      System.String errMsg;
      // The cast throws InvalidCastException if the activated instance does not implement
      // IPersonalitySearchConfigRem. Because C# requires out parameters to be assigned before the
      // service returns, outXml and errMsg always hold a value by the time they are written below.
      __ret = ((IPersonalitySearchConfigRem)__Instance).GetModulesHaveSearchMode(out outXml, out errMsg);
      // This switches the same message object over to the response. Any request field still needed
      // must be read before this line, which is why every invoker reads its inputs first.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalitySearchConfigRem", "PersonalitySearchConfigRem", "GetModulesHaveSearchMode");
      // Result is written first, then the out strings under the names the client proxy reads them
      // by. Renaming a field here without changing the client breaks the round trip.
      __Message.WriteBoolean("Result", __ret);
      __Message.WriteAnsiString("outXml", outXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      // roDefault leaves reply handling to the framework's default behaviour. The same value is
      // set at the end of every invoker in this class.
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_SaveSearchConfigByUserID(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // Inputs are read by name and passed straight through. Nothing here checks for empty or null
      // userId or searchMode values; that is left to the service.
      System.String userId = __Message.ReadAnsiString("userId");
      System.String searchMode = __Message.ReadAnsiString("searchMode");
      System.Boolean __ret;
      System.String errMsg;
      __ret = ((IPersonalitySearchConfigRem)__Instance).SaveSearchConfigByUserID(userId, searchMode, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalitySearchConfigRem", "PersonalitySearchConfigRem", "SaveSearchConfigByUserID");
      __Message.WriteBoolean("Result", __ret);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_SaveSearchConfigByUserIDAndGNID(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      System.String userId = __Message.ReadAnsiString("userId");
      // GNID travels here as an ANSI string, whereas the work-flow button proxy further on writes
      // its GNID as Int32.
      System.String GNID = __Message.ReadAnsiString("GNID");
      System.String searchMode = __Message.ReadAnsiString("searchMode");
      System.Boolean __ret;
      System.String errMsg;
      __ret = ((IPersonalitySearchConfigRem)__Instance).SaveSearchConfigByUserIDAndGNID(userId, GNID, searchMode, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalitySearchConfigRem", "PersonalitySearchConfigRem", "SaveSearchConfigByUserIDAndGNID");
      __Message.WriteBoolean("Result", __ret);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }    
    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTableFieldByLanguage(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The language string is forwarded untouched, and outXml carries whatever XML the service
      // produced for it.
      System.String language = __Message.ReadAnsiString("language");
      System.Boolean __ret;
      System.String outXml;
      System.String errMsg;
      __ret = ((IPersonalitySearchConfigRem)__Instance).GetTableFieldByLanguage(language, out outXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalitySearchConfigRem", "PersonalitySearchConfigRem", "GetTableFieldByLanguage");
      __Message.WriteBoolean("Result", __ret);
      __Message.WriteAnsiString("outXml", outXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetInfoFromTableByUserID(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      System.String userId = __Message.ReadAnsiString("userId");
      System.Boolean __ret;
      System.String outXml;
      System.String errMsg;
      __ret = ((IPersonalitySearchConfigRem)__Instance).GetInfoFromTableByUserID(userId, out outXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalitySearchConfigRem", "PersonalitySearchConfigRem", "GetInfoFromTableByUserID");
      __Message.WriteBoolean("Result", __ret);
      __Message.WriteAnsiString("outXml", outXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetSeachModeByUserIDAndGNID(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      System.String userId = __Message.ReadAnsiString("userId");
      System.String GNID = __Message.ReadAnsiString("GNID");
      System.Boolean __ret;
      // This operation returns its value in outStr rather than outXml, so the reply field is named
      // outStr and the client must read it under that name.
      System.String outStr;
      System.String errMsg;
      __ret = ((IPersonalitySearchConfigRem)__Instance).GetSeachModeByUserIDAndGNID(userId, GNID, out outStr, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalitySearchConfigRem", "PersonalitySearchConfigRem", "GetSeachModeByUserIDAndGNID");
      __Message.WriteBoolean("Result", __ret);
      __Message.WriteAnsiString("outStr", outStr);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_AddInfoToTable(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      System.String userId = __Message.ReadAnsiString("userId");
      System.Boolean __ret;
      System.String errMsg;
      // Only userId goes in and only Result and errMsg come back; there is no data payload in the
      // reply.
      __ret = ((IPersonalitySearchConfigRem)__Instance).AddInfoToTable(userId, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalitySearchConfigRem", "PersonalitySearchConfigRem", "AddInfoToTable");
      __Message.WriteBoolean("Result", __ret);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetSearchConfigByUserIDData(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      System.String userId = __Message.ReadAnsiString("userId");
      System.Boolean __ret;
      System.String dataXml;
      System.String errMsg;
      // The reply uses the field name dataXml, the same name that SaveSearchModeConfig reads as
      // its input.
      __ret = ((IPersonalitySearchConfigRem)__Instance).GetSearchConfigByUserIDData(userId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalitySearchConfigRem", "PersonalitySearchConfigRem", "GetSearchConfigByUserIDData");
      __Message.WriteBoolean("Result", __ret);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_SaveSearchModeConfig(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // dataXml is the only input and is read as ANSI, so the client must write it with the same
      // encoding for the text to arrive intact.
      System.String dataXml = __Message.ReadAnsiString("dataXml");
      System.Boolean __ret;
      System.String errMsg;
      __ret = ((IPersonalitySearchConfigRem)__Instance).SaveSearchModeConfig(dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "PersonalitySearchConfigRem", "PersonalitySearchConfigRem", "SaveSearchModeConfig");
      __Message.WriteBoolean("Result", __ret);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
  }

  /// <summary>
  /// The framework calls CreateInstance whenever it needs a service object. Each call constructs a
  /// new PersonalitySearchConfigRem, so this activator shares no state between instances.
  /// </summary>
  [global::RemObjects.SDK.ActivatorAttribute()]
  public class PersonalitySearchConfigRem_Activator : global::RemObjects.SDK.Server.ServiceActivator {
    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override RemObjects.SDK.IROService CreateInstance() {
      return new PersonalitySearchConfigRem();
    }
  }
}
