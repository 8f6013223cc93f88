/*
 * Client-side stub for a remote numbering-rule service. Each public method packs its inputs into a
 * RemObjects SDK message addressed to the FormatDraftService service, dispatches it over the
 * client channel, and unpacks a boolean Result plus string outputs. Every call on one instance
 * reuses the single __Message held by the base Proxy. Each call follows the same sequence:
 * InitializeRequestMessage, parameter writes, FinalizeMessage, Dispatch, reads, Clear. Rule data
 * and lists travel as XML or HTML strings, and error text comes back in errMsg. CoDraftNumRule is
 * a factory that hands out the proxy typed as IDraftNumRule.
 */
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
    // Client proxy starts here

    public class DraftNumRule_Proxy : RemObjects.SDK.Proxy, IDraftNumRule, RemObjects.SDK.IROService{

      /// <summary>
      /// Binds the proxy to an explicit message format and channel, which the base class exposes as
      /// __Message and __ClientChannel for every call below.
      /// </summary>
      public DraftNumRule_Proxy(IMessage aMessage, IClientChannel aClientChannel): base(aMessage, aClientChannel){
      }

      /// <summary>
      /// Same as above, but aOverrideInterfaceName is passed to the base so requests can carry an
      /// interface name other than the one from __GetInterfaceName.
      /// </summary>
      public DraftNumRule_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName): base(aMessage, aClientChannel, aOverrideInterfaceName){
      }

      /// <summary>
      /// Takes the message and channel from an IRemoteService component instead of receiving them
      /// directly.
      /// </summary>
      public DraftNumRule_Proxy(RemObjects.SDK.IRemoteService aRemoteService): base(aRemoteService){
      }

      /// <summary>
      /// IRemoteService variant that also passes an interface-name override to the base.
      /// </summary>
      public DraftNumRule_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName): base(aRemoteService, aOverrideInterfaceName){
      }

      /// <summary>
      /// Default interface name used when no override was supplied; the remote method names below
      /// are resolved under it.
      /// </summary>
      protected override string __GetInterfaceName() {
        return "DraftNumRule";
      }

      public virtual bool  UpdataDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg) {
        // Starts a fresh request with the target service, the active interface name and the remote
        // method name. Parameter writes must come after this and before FinalizeMessage.
        base.__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "UpdataDraftChooseNumRule");
        base.__Message.WriteAnsiString("NumRuleID", NumRuleID);
        base.__Message.WriteAnsiString("DraftID", DraftID);
        base.__Message.FinalizeMessage();
        // Synchronous round trip; when it returns, __Message holds the response and is read in
        // place.
        __ClientChannel.Dispatch(__Message);
        // Result is read before errMsg, matching the output order of the signature; every method
        // here reads in that order.
        bool __result = __Message.ReadBoolean("Result");

        errMsg = __Message.ReadAnsiString("errMsg");
        // Resets the shared message so the next call on this proxy starts from an empty state.
        __Message.Clear();
        return __result;
      }
      /// <summary>
      /// Same wire layout as UpdataDraftChooseNumRule: NumRuleID, then DraftID. Only the remote
      /// method name differs.
      /// </summary>
      public virtual bool  AddDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg) {
        base.__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "AddDraftChooseNumRule");
        base.__Message.WriteAnsiString("NumRuleID", NumRuleID);
        base.__Message.WriteAnsiString("DraftID", DraftID);
        base.__Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");

        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }
      /// <summary>
      /// Sends only DraftID, unlike the add and update calls, which also send NumRuleID.
      /// </summary>
      public virtual bool  DelDraftChooseNumRule(string DraftID, out string errMsg) {
        base.__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "DelDraftChooseNumRule");
        base.__Message.WriteAnsiString("DraftID", DraftID);
        base.__Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");

        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }
      /// <summary>
      /// Outputs are read as Result, then XmlDraftModel, then errMsg. XmlDraftModel is passed back
      /// as a raw string and is not parsed here.
      /// </summary>
      public virtual bool  GetDraftNumRuleByNumRuleID(string NumRuleID, out string XmlDraftModel, out string errMsg) {
        base.__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetDraftNumRuleByNumRuleID");
        base.__Message.WriteAnsiString("NumRuleID", NumRuleID);
        base.__Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");

        XmlDraftModel = __Message.ReadAnsiString("XmlDraftModel");
        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }
      /// <summary>
      /// Writes four strings and then IsIncrease as a boolean; the order of these writes defines
      /// the request layout.
      /// </summary>
      public virtual bool  AddDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease, out string errMsg) {
        base.__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "AddDraftNumRule");
        base.__Message.WriteAnsiString("NumRuleID", NumRuleID);
        base.__Message.WriteAnsiString("NumRule", NumRule);
        base.__Message.WriteAnsiString("NumRuleLeft", NumRuleLeft);
        base.__Message.WriteAnsiString("NumRuleRight", NumRuleRight);
        base.__Message.WriteBoolean("IsIncrease", IsIncrease);
        base.__Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");

        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }
      /// <summary>
      /// Same payload and write order as AddDraftNumRule, sent under the EditDraftNumRule method
      /// name.
      /// </summary>
      public virtual bool  EditDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease, out string errMsg) {
        base.__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "EditDraftNumRule");
        base.__Message.WriteAnsiString("NumRuleID", NumRuleID);
        base.__Message.WriteAnsiString("NumRule", NumRule);
        base.__Message.WriteAnsiString("NumRuleLeft", NumRuleLeft);
        base.__Message.WriteAnsiString("NumRuleRight", NumRuleRight);
        base.__Message.WriteBoolean("IsIncrease", IsIncrease);
        base.__Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");

        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }
      /// <summary>
      /// Removal is addressed by NumRuleID alone.
      /// </summary>
      public virtual bool  DelDraftNumRule(string NumRuleID, out string errMsg) {
        base.__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "DelDraftNumRule");
        base.__Message.WriteAnsiString("NumRuleID", NumRuleID);
        base.__Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");

        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }
      /// <summary>
      /// Takes no inputs, so only the header is written before the message is finalized.
      /// </summary>
      public virtual bool  GetDraftNumRuleList(out string DataListXml, out string errMsg) {
        base.__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetDraftNumRuleList");
        base.__Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");

        // The list comes back as one XML string in DataListXml, and the caller is left to parse
        // it.
        DataListXml = __Message.ReadAnsiString("DataListXml");
        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }
      /// <summary>
      /// Parameterless call like GetDraftNumRuleList, but the payload is returned as HTML text in
      /// PreviewHtml.
      /// </summary>
      public virtual bool  GetDraftNumRulePreViewHtml(out string PreviewHtml, out string errMsg) {
        base.__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetDraftNumRulePreViewHtml");
        base.__Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");

        PreviewHtml = __Message.ReadAnsiString("PreviewHtml");
        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }
      /// <summary>
      /// Keyed by TemplateID rather than by a rule ID, and returns its data in DataListXml.
      /// </summary>
      public virtual bool  GetTemplateDraftNumRule(string TemplateID, out string DataListXml, out string errMsg) {
        base.__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetTemplateDraftNumRule");
        base.__Message.WriteAnsiString("TemplateID", TemplateID);
        base.__Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");

        DataListXml = __Message.ReadAnsiString("DataListXml");
        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }
      /// <summary>
      /// Same shape as GetTemplateDraftNumRule, but the output is read under the name dataXml.
      /// </summary>
      public virtual bool  GetTemplateUsingNumRule(string TemplateID, out string dataXml, out string errMsg) {
        base.__Message.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetTemplateUsingNumRule");
        base.__Message.WriteAnsiString("TemplateID", TemplateID);
        base.__Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __result = __Message.ReadBoolean("Result");

        dataXml = __Message.ReadAnsiString("dataXml");
        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();
        return __result;
      }
    }

    /// <summary>
    /// Static factory that lets callers obtain an IDraftNumRule without referencing the proxy
    /// class.
    /// </summary>
    public class CoDraftNumRule {

        /// <summary>
        /// Wraps the explicit message and channel constructor; no interface-name override is
        /// possible through this path.
        /// </summary>
        public static IDraftNumRule Create(IMessage aMessage, IClientChannel aClientChannel) {
          return new DraftNumRule_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Wraps the IRemoteService constructor, also without an override.
        /// </summary>
        public static IDraftNumRule Create(RemObjects.SDK.IRemoteService aRemoteService) {
          return new DraftNumRule_Proxy(aRemoteService);
        }
    }
}
