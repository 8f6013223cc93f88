/*
 * Client-side proxy for the remote ContractDraftStyleModelService interface of FormatDraftService,
 * run over the RemObjects SDK message and channel that the Proxy base holds. Each call follows one
 * sequence on the shared __Message: initialize a request naming service, interface and method;
 * write the inputs by name; finalize; dispatch over __ClientChannel; then read Result and the out
 * strings from the reply. The finally block clears the message whether the call returns or throws,
 * so the next call starts empty. All calls share that one message, so calls on one proxy instance
 * must not overlap.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
  public class ContractDraftStyleModelService_Proxy : Proxy, IContractDraftStyleModelService, IROService
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContractDraftStyleModelService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
      : base(aMessage, aClientChannel)
    {

    }

    /// <summary>
    /// The extra name lets the request carry an interface name other than the one from
    /// __GetInterfaceName, for a server that publishes this interface under a different name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContractDraftStyleModelService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
      : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContractDraftStyleModelService_Proxy(IRemoteService aRemoteService)
      : base(aRemoteService)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContractDraftStyleModelService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
      : base(aRemoteService, aOverrideInterfaceName)
    {

    }

    /// <summary>
    /// Default interface name written into every request through __GetActiveInterfaceName; it must
    /// match the name under which the server exposes these methods.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName()
    {
      return @"ContractDraftStyleModelService";
    }

    /// <summary>
    /// Returns the server's Result flag. modifyxml is written as UTF-8, while every other string
    /// this proxy sends goes as ANSI; each parameter's encoding must match what the server expects
    /// for it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean AddContractDraftStyleModel(String modifyxml,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"AddContractDraftStyleModel");
      try
      {
        __Message.WriteUtf8String(@"modifyxml", modifyxml);
        __Message.FinalizeMessage();
        // Dispatch sends the finalized request and the reply is then read back from the same
        // __Message, so the reads below see response fields, not the request.
        __ClientChannel.Dispatch(__Message);
        // Reads follow the reply's field order: Result first, then each out parameter. errMsg is
        // assigned whether Result is true or false.
        var __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        // Runs even when Dispatch or a read throws; in that case the exception reaches the caller
        // and the out values are not returned.
        __Message.Clear();
      }
    }

    /// <summary>
    /// StyleID and modifydataxml go out as ANSI in this order, unlike the UTF-8 modifyxml in
    /// AddContractDraftStyleModel.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean UpdateContractDraftStyleModel(String StyleID,String modifydataxml,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"UpdateContractDraftStyleModel");
      try
      {
        __Message.WriteAnsiString(@"StyleID", StyleID);
        __Message.WriteAnsiString(@"modifydataxml", modifydataxml);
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
    /// Only the styleId key is sent; the reply carries just the flag and errMsg.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean DeleteContractDraftStyleModel(String styleId,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"DeleteContractDraftStyleModel");
      try
      {
        __Message.WriteAnsiString(@"styleId", styleId);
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
    /// Same wire shape as GetContractDraftStyleModelByStyleID (one styleId in; Result, dataXml and
    /// errMsg out). Only the method name sent to the server tells the two apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean GetContractDraftStyleModelByItemDuty(String styleId,out String dataXml,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"GetContractDraftStyleModelByItemDuty");
      try
      {
        __Message.WriteAnsiString(@"styleId", styleId);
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
    /// The request carries no arguments, only the service, interface and method names set at
    /// initialization.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean GetAllContractDraftStyleModel(out String dataXml,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"GetAllContractDraftStyleModel");
      try
      {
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
    /// The method name goes on the wire exactly as spelled here, so renaming it means the server no
    /// longer matches the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean GetContraftDraftStyle(String templateID,out String dataXml,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"GetContraftDraftStyle");
      try
      {
        __Message.WriteAnsiString(@"templateID", templateID);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        var __Result = __Message.ReadBoolean(@"Result");
        // The only dataXml in this proxy read as UTF-8; the other reads use ANSI, and the two must
        // match how the server writes each reply.
        dataXml = __Message.ReadUtf8String(@"dataXml");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        __Message.Clear();
      }
    }

    /// <summary>
    /// Looks up one style model by styleId and returns it as ANSI dataXml.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean GetContractDraftStyleModelByStyleID(String styleId,out String dataXml,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"GetContractDraftStyleModelByStyleID");
      try
      {
        __Message.WriteAnsiString(@"styleId", styleId);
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
