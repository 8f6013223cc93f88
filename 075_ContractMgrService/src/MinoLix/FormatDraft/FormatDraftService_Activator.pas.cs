/*
 * Connects the FormatDraftService remote interfaces to their implementations through the
 * RemObjects SDK server framework. Each activator's CreateInstance builds a new service object.
 * Each static invoker method takes a request message and a service instance, reads the named
 * arguments, calls the matching IDraftNumRule method, and then rewrites the same message as the
 * reply. Every invoker keeps one fixed order: read all inputs, call the service,
 * InitializeResponseMessage, write Result and any out values, FinalizeMessage, and set the
 * response options to roDefault.
 */
namespace MinoLix.FormatDraft
{
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;
  /// <summary>
  /// Activator for DraftUrlCheckService. It holds no state of its own, so each CreateInstance call
  /// returns a newly constructed object rather than a shared one.
  /// </summary>
  [ActivatorAttribute()]
  public class DraftUrlCheckService_Activator : ServiceActivator
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DraftUrlCheckService_Activator() : 
        base()
    {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override IROService CreateInstance()
    {
      // Because a new object is made on each call, instance fields of the service are never shared
      // between the objects this activator returns.
      return new DraftUrlCheckService();
    }
  }
  /// <summary>
  /// Static dispatch stubs for the DraftNumRule interface. Each one maps wire field names to
  /// IDraftNumRule parameters and maps the boolean result and out strings back to reply fields; all
  /// business logic stays in the service object.
  /// </summary>
  [InvokerAttribute()]
  public class DraftNumRule_Invoker : Invoker
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DraftNumRule_Invoker() : 
        base()
    {
    }
    /// <summary>
    /// Reads NumRuleID and DraftID, passes them in that order to UpdataDraftChooseNumRule, and
    /// replies with Result and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_UpdataDraftChooseNumRule(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __NumRuleID;
      System.String __DraftID;
      bool __Result;
      System.String __errMsg;
      // All arguments are read before InitializeResponseMessage, because that call turns this same
      // message object into the reply.
      __NumRuleID = __Message.ReadAnsiString("NumRuleID");
      __DraftID = __Message.ReadAnsiString("DraftID");
      // The cast throws InvalidCastException if the instance passed in does not implement
      // IDraftNumRule. The out errMsg is written into the reply whatever Result is.
      __Result = ((IDraftNumRule)__Instance).UpdataDraftChooseNumRule(__NumRuleID, __DraftID, out __errMsg);
      // The service, interface and method names passed here identify which call this reply
      // answers.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftNumRule", "UpdataDraftChooseNumRule");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      // The same roDefault value is set at the end of every invoker in this class.
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_AddDraftChooseNumRule(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __NumRuleID;
      System.String __DraftID;
      bool __Result;
      System.String __errMsg;
      __NumRuleID = __Message.ReadAnsiString("NumRuleID");
      __DraftID = __Message.ReadAnsiString("DraftID");
      // AddDraftChooseNumRule receives the same two strings as the update stub, in the same order:
      // NumRuleID first, DraftID second.
      __Result = ((IDraftNumRule)__Instance).AddDraftChooseNumRule(__NumRuleID, __DraftID, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftNumRule", "AddDraftChooseNumRule");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Only DraftID is read. Unlike the add and update stubs, no NumRuleID field is taken from the
    /// request.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_DelDraftChooseNumRule(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __DraftID;
      bool __Result;
      System.String __errMsg;
      __DraftID = __Message.ReadAnsiString("DraftID");
      __Result = ((IDraftNumRule)__Instance).DelDraftChooseNumRule(__DraftID, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftNumRule", "DelDraftChooseNumRule");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Takes a NumRuleID and returns three reply fields: Result, then the XmlDraftModel string the
    /// service produced, then errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetDraftNumRuleByNumRuleID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __NumRuleID;
      bool __Result;
      System.String __XmlDraftModel;
      System.String __errMsg;
      __NumRuleID = __Message.ReadAnsiString("NumRuleID");
      __Result = ((IDraftNumRule)__Instance).GetDraftNumRuleByNumRuleID(__NumRuleID, out __XmlDraftModel, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftNumRule", "GetDraftNumRuleByNumRuleID");
      __Message.WriteBoolean("Result", __Result);
      // XmlDraftModel is written before errMsg, matching the order of the out parameters in the
      // service call.
      __Message.WriteAnsiString("XmlDraftModel", __XmlDraftModel);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Reads four strings and the IsIncrease boolean. For example, a request with NumRuleID "R1"
    /// and IsIncrease true becomes AddDraftNumRule("R1", NumRule, NumRuleLeft, NumRuleRight, true,
    /// out errMsg), and the reply holds only Result and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_AddDraftNumRule(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __NumRuleID;
      System.String __NumRule;
      System.String __NumRuleLeft;
      System.String __NumRuleRight;
      bool __IsIncrease;
      bool __Result;
      System.String __errMsg;
      __NumRuleID = __Message.ReadAnsiString("NumRuleID");
      __NumRule = __Message.ReadAnsiString("NumRule");
      __NumRuleLeft = __Message.ReadAnsiString("NumRuleLeft");
      __NumRuleRight = __Message.ReadAnsiString("NumRuleRight");
      // IsIncrease is the only non-string input in this class. It is read with ReadBoolean, so the
      // request must carry it as a boolean field.
      __IsIncrease = __Message.ReadBoolean("IsIncrease");
      __Result = ((IDraftNumRule)__Instance).AddDraftNumRule(__NumRuleID, __NumRule, __NumRuleLeft, __NumRuleRight, __IsIncrease, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftNumRule", "AddDraftNumRule");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Takes the same five inputs and gives the same reply as the add stub, but routes them to
    /// EditDraftNumRule.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_EditDraftNumRule(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __NumRuleID;
      System.String __NumRule;
      System.String __NumRuleLeft;
      System.String __NumRuleRight;
      bool __IsIncrease;
      bool __Result;
      System.String __errMsg;
      __NumRuleID = __Message.ReadAnsiString("NumRuleID");
      __NumRule = __Message.ReadAnsiString("NumRule");
      __NumRuleLeft = __Message.ReadAnsiString("NumRuleLeft");
      __NumRuleRight = __Message.ReadAnsiString("NumRuleRight");
      __IsIncrease = __Message.ReadBoolean("IsIncrease");
      __Result = ((IDraftNumRule)__Instance).EditDraftNumRule(__NumRuleID, __NumRule, __NumRuleLeft, __NumRuleRight, __IsIncrease, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftNumRule", "EditDraftNumRule");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Identifies the rule by NumRuleID alone.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_DelDraftNumRule(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __NumRuleID;
      bool __Result;
      System.String __errMsg;
      __NumRuleID = __Message.ReadAnsiString("NumRuleID");
      __Result = ((IDraftNumRule)__Instance).DelDraftNumRule(__NumRuleID, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftNumRule", "DelDraftNumRule");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Has no inputs, so nothing is read from the request before the message is reinitialized. The
    /// list comes back in the DataListXml reply field.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetDraftNumRuleList(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      bool __Result;
      System.String __DataListXml;
      System.String __errMsg;
      __Result = ((IDraftNumRule)__Instance).GetDraftNumRuleList(out __DataListXml, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftNumRule", "GetDraftNumRuleList");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("DataListXml", __DataListXml);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Also takes no inputs. The reply carries PreviewHtml between Result and errMsg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetDraftNumRulePreViewHtml(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      bool __Result;
      System.String __PreviewHtml;
      System.String __errMsg;
      __Result = ((IDraftNumRule)__Instance).GetDraftNumRulePreViewHtml(out __PreviewHtml, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftNumRule", "GetDraftNumRulePreViewHtml");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("PreviewHtml", __PreviewHtml);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Reads a TemplateID and returns the result as DataListXml, the same reply field name that
    /// GetDraftNumRuleList uses.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTemplateDraftNumRule(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __TemplateID;
      bool __Result;
      System.String __DataListXml;
      System.String __errMsg;
      __TemplateID = __Message.ReadAnsiString("TemplateID");
      __Result = ((IDraftNumRule)__Instance).GetTemplateDraftNumRule(__TemplateID, out __DataListXml, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftNumRule", "GetTemplateDraftNumRule");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("DataListXml", __DataListXml);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    /// <summary>
    /// Works like the previous stub but calls GetTemplateUsingNumRule, and writes the out value to
    /// a field named dataXml in lowercase.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTemplateUsingNumRule(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
    {
      System.String __TemplateID;
      bool __Result;
      System.String __dataXml;
      System.String __errMsg;
      __TemplateID = __Message.ReadAnsiString("TemplateID");
      __Result = ((IDraftNumRule)__Instance).GetTemplateUsingNumRule(__TemplateID, out __dataXml, out __errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "DraftNumRule", "GetTemplateUsingNumRule");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", __dataXml);
      __Message.WriteAnsiString("errMsg", __errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
  }
  /// <summary>
  /// Activator for DraftNumRule. Like the DraftUrlCheckService activator, it keeps no state and
  /// builds a new object on each CreateInstance call.
  /// </summary>
  [ActivatorAttribute()]
  public class DraftNumRule_Activator : ServiceActivator
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DraftNumRule_Activator() : 
        base()
    {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override IROService CreateInstance()
    {
      // The object is returned as IROService; the invokers reach its methods only by casting it to
      // IDraftNumRule.
      return new DraftNumRule();
    }
  }
}
