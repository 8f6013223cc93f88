/*
 * Client-side proxy for the DraftUrlCheckService interface of FormatDraftService, using the
 * RemObjects SDK message and channel held by the Proxy base. Three methods send one ANSI strGUID
 * key, and one method sends no arguments at all. Each call initializes the shared __Message,
 * writes its inputs, finalizes, dispatches over __ClientChannel and reads Result followed by any
 * out strings. The finally block clears the message on every exit, and because the message is
 * shared, calls on one instance must run one at a time.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace MinoLix.FormatDraft
{
  public class DraftUrlCheckService_Proxy : Proxy, IDraftUrlCheckService, IROService
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DraftUrlCheckService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
      : base(aMessage, aClientChannel)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DraftUrlCheckService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
      : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {

    }

    /// <summary>
    /// Builds the proxy from a remote service object instead of an explicit message and channel.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DraftUrlCheckService_Proxy(IRemoteService aRemoteService)
      : base(aRemoteService)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DraftUrlCheckService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
      : base(aRemoteService, aOverrideInterfaceName)
    {

    }

    /// <summary>
    /// Default interface name sent with every request unless the constructor was given an override.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName()
    {
      return @"DraftUrlCheckService";
    }

    /// <summary>
    /// Sends the GUID string under the wire name strGUID and returns the server's Result flag;
    /// errMsg is assigned whether the flag is true or false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean RecordContractDraftUrlSign(String strGUID,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"RecordContractDraftUrlSign");
      try
      {
        __Message.WriteAnsiString(@"strGUID", strGUID);
        __Message.FinalizeMessage();
        // The reply lands in the same __Message, so the reads that follow come from the response.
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
    /// Same strGUID key; the reply adds dataXml, read between Result and errMsg to keep the field
    /// order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean GetContractDraftUrlValidateInfo(String strGUID,out String dataXml,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"GetContractDraftUrlValidateInfo");
      try
      {
        __Message.WriteAnsiString(@"strGUID", strGUID);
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
    /// Same request shape as RecordContractDraftUrlSign; only the method name sent to the server
    /// differs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean LogoutContractDraftSign(String strGUID,out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"LogoutContractDraftSign");
      try
      {
        __Message.WriteAnsiString(@"strGUID", strGUID);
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
    /// The request holds only the service, interface and method names; which entries count as
    /// expired is decided by the server.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Boolean DeleteExpireContractDraftValidateUrl(out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, @"FormatDraftService", __GetActiveInterfaceName(), @"DeleteExpireContractDraftValidateUrl");
      try
      {
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        var __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        return __Result;
      }
      finally
      {
        // Clears the shared message even when Dispatch throws, so a failed call leaves nothing
        // behind for the next one.
        __Message.Clear();
      }
    }
  }
}
