/*
 * Client-side proxy for the ContractSelectionStyleService interface of FormatDraftService, built
 * on the RemObjects SDK Proxy base, which supplies the shared __Message and __ClientChannel. Each
 * method makes one request-reply round trip: initialize the message with service, interface and
 * method names, write the arguments under their wire names, finalize, dispatch, then read Result
 * and any out strings. The finally block clears the message on return or on exception. The methods
 * fall into two groups: styles keyed by a module code and an Int32 item id, and global module item
 * styles keyed by a template id or code.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
  /// <summary>
  /// Holds no fields of its own; all request state lives in the base class's message, which each
  /// method fills and clears in turn.
  /// </summary>
  public class ContractSelectionStyleService_Proxy : Proxy, IContractSelectionStyleService, IROService
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContractSelectionStyleService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
      : base(aMessage, aClientChannel)
    {

    }

    /// <summary>
    /// With an override name, requests carry that name as the interface instead of the value from
    /// __GetInterfaceName.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContractSelectionStyleService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
      : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContractSelectionStyleService_Proxy(IRemoteService aRemoteService)
      : base(aRemoteService)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContractSelectionStyleService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
      : base(aRemoteService, aOverrideInterfaceName)
    {

    }

    /// <summary>
    /// Default interface name for every request; it must equal the server's interface name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName()
    {
      return @"ContractSelectionStyleService";
    }

    /// <summary>
    /// Writes styleId, contractModuleCode and itemId in that order, with itemId as a 32-bit
    /// integer. Returns the server's Result flag, and errMsg is read either way.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean UpdateContractSelectionStyle(String styleId,String contractModuleCode,Int32 itemId,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"UpdateContractSelectionStyle");
      try
      {
        __Message.WriteAnsiString(@"styleId", styleId);
        __Message.WriteAnsiString(@"contractModuleCode", contractModuleCode);
        // Int32 on the wire, so the item id must fit in a signed 32-bit value; a C# int always
        // does.
        __Message.WriteInt32(@"itemId", itemId);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        // Result is read before errMsg because reads follow the reply's field order.
        var __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        // Clearing here, not only on success, keeps a failed call from leaving stale parameters in
        // the shared message for the next method.
        __Message.Clear();
      }
    }

    /// <summary>
    /// The same module code and item id key as the update, without a styleId; the style comes back
    /// as ANSI dataXml.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean GetContractSelectionStyle(String contractModuleCode,Int32 itemId,out String dataXml,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"GetContractSelectionStyle");
      try
      {
        __Message.WriteAnsiString(@"contractModuleCode", contractModuleCode);
        __Message.WriteInt32(@"itemId", itemId);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        var __Result = __Message.ReadBoolean(@"Result");
        dataXml = __Message.ReadAnsiString(@"dataXml");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        __Message.Clear();
      }
    }

    /// <summary>
    /// Same arguments and reply shape as AddContractSelectionStyle; only the method name in the
    /// request selects delete or add.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean DelContractSelectionStyle(String contractModuleCode,Int32 itemId,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"DelContractSelectionStyle");
      try
      {
        __Message.WriteAnsiString(@"contractModuleCode", contractModuleCode);
        __Message.WriteInt32(@"itemId", itemId);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        var __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        __Message.Clear();
      }
    }

    /// <summary>
    /// Sends just the module code and item id; no style id goes with an add.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean AddContractSelectionStyle(String contractModuleCode,Int32 itemId,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"AddContractSelectionStyle");
      try
      {
        __Message.WriteAnsiString(@"contractModuleCode", contractModuleCode);
        __Message.WriteInt32(@"itemId", itemId);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        var __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        __Message.Clear();
      }
    }

    /// <summary>
    /// Keyed by templateID alone; the result comes back in dataXml, read after Result and before
    /// errMsg.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean GetGlobalModuleItemStyle(String templateID,out String dataXml,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"GetGlobalModuleItemStyle");
      try
      {
        __Message.WriteAnsiString(@"templateID", templateID);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        var __Result = __Message.ReadBoolean(@"Result");
        dataXml = __Message.ReadAnsiString(@"dataXml");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        __Message.Clear();
      }
    }

    /// <summary>
    /// Writes templateID then styleID, both ANSI; the reply holds only the flag and errMsg.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean CreateGlobalModuleItemStyle(String templateID,String styleID,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"CreateGlobalModuleItemStyle");
      try
      {
        __Message.WriteAnsiString(@"templateID", templateID);
        __Message.WriteAnsiString(@"styleID", styleID);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        var __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        __Message.Clear();
      }
    }

    /// <summary>
    /// Deletes by a single code string rather than by templateID, unlike its Get and Create
    /// counterparts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean DelGlobalModuleItemStyle(String code,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"DelGlobalModuleItemStyle");
      try
      {
        __Message.WriteAnsiString(@"code", code);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        var __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        __Message.Clear();
      }
    }

    /// <summary>
    /// Same key shape as GetContractSelectionStyle, but the module argument travels under the wire
    /// name moduleId instead of contractModuleCode.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean GetContractDraftItemStyle(String moduleId,Int32 itemId,out String dataXml,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"GetContractDraftItemStyle");
      try
      {
        __Message.WriteAnsiString(@"moduleId", moduleId);
        __Message.WriteInt32(@"itemId", itemId);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        var __Result = __Message.ReadBoolean(@"Result");
        dataXml = __Message.ReadAnsiString(@"dataXml");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        __Message.Clear();
      }
    }

    /// <summary>
    /// One ANSI key in; Result, dataXml and errMsg out, read in that order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean GetTemplateUsingStyle(String TemplateID,out String dataXml,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"GetTemplateUsingStyle");
      try
      {
        // The wire name is TemplateID with a capital T, unlike templateID elsewhere in this proxy;
        // names are sent exactly as written.
        __Message.WriteAnsiString(@"TemplateID", TemplateID);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        var __Result = __Message.ReadBoolean(@"Result");
        dataXml = __Message.ReadAnsiString(@"dataXml");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        __Message.Clear();
      }
    }
  }
}
