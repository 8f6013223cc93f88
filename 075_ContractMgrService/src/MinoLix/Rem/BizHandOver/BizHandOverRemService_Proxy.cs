/*
 * Client-side proxy for the remote BizHandOverRemService. Each method packs its arguments into the
 * proxy's message, dispatches it synchronously over the client channel, reads Result, outStr and
 * ErrMsg from the reply, and clears the message. CoBizHandOverRemService is the factory that
 * callers use to get the proxy as IBizHandOverRemService. The constructors either take a message
 * and channel directly or take both from an IRemoteService.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace MinoLix.Rem.BizHandOver
{
  /// <summary>
  /// The interface for the Service Library "BizHandOverRemService" entity on the server
  /// </summary>
  public class BizHandOverRemService_Proxy : Proxy, IBizHandOverRemService
  {
    /// <summary>
    /// Uses the given message and channel, and the interface name from __GetInterfaceName.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BizHandOverRemService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    {
    }
    
    
    /// <summary>
    /// aOverrideInterfaceName replaces "BizHandOverRemService" in requests. That lets the same
    /// proxy call a service published under a different name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BizHandOverRemService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    
    /// <summary>
    /// Takes the message and channel from the remote-service component, so they are configured in
    /// one place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BizHandOverRemService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
    {
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BizHandOverRemService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {
    }
    
    
    /// <summary>
    /// This is the default name. __GetActiveInterfaceName returns it unless an override was given
    /// to the constructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName()
    {
      return "BizHandOverRemService";
    }
    
    
    // Service Server methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool GetBizHandOverInfoByGNID(int GNID, out string outStr, out string ErrMsg)
    {
      // The library name "BizHandOverRemLibrary" and the method name must match what the server
      // registers, or the call is not routed.
      this.__Message.InitializeRequestMessage(__ClientChannel, "BizHandOverRemLibrary", this.__GetActiveInterfaceName(), "GetBizHandOverInfoByGNID");
      // Field names such as "GNID" are part of the wire contract and have to match the server
      // invoker's reads exactly.
      this.__Message.WriteInt32("GNID", GNID);
      this.__Message.FinalizeMessage();
      // Dispatch blocks until the reply arrives. It reuses the same message object, which
      // afterwards holds the response fields.
      this.__ClientChannel.Dispatch(__Message);
      // The reply is read as Result, outStr, ErrMsg. A failed call is normally reported through
      // Result and ErrMsg instead of an exception, which appears only when the transport or server
      // raises one.
      bool __local_Result = this.__Message.ReadBoolean("Result");
      outStr = this.__Message.ReadAnsiString("outStr");
      ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
      // The single __Message is cleared so the next call starts empty. Because every method shares
      // it, two calls running at once on one proxy would overwrite each other's fields.
      this.__Message.Clear();
      return __local_Result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool GetDetailBizHandOverInfoByID(int ID, out string outStr, out string ErrMsg)
    {
      this.__Message.InitializeRequestMessage(__ClientChannel, "BizHandOverRemLibrary", this.__GetActiveInterfaceName(), "GetDetailBizHandOverInfoByID");
      // Looks up one detail record by its ID instead of by GNID.
      this.__Message.WriteInt32("ID", ID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(__Message);
      bool __local_Result = this.__Message.ReadBoolean("Result");
      outStr = this.__Message.ReadAnsiString("outStr");
      ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
      this.__Message.Clear();
      return __local_Result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool GetBizHandOverInfoByDate(int GNID, System.DateTime date, out string outStr, out string ErrMsg)
    {
      this.__Message.InitializeRequestMessage(__ClientChannel, "BizHandOverRemLibrary", this.__GetActiveInterfaceName(), "GetBizHandOverInfoByDate");
      this.__Message.WriteInt32("GNID", GNID);
      // The date is sent as a DateTime field. Any narrowing to a day is done by the server.
      this.__Message.WriteDateTime("date", date);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(__Message);
      bool __local_Result = this.__Message.ReadBoolean("Result");
      outStr = this.__Message.ReadAnsiString("outStr");
      ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
      this.__Message.Clear();
      return __local_Result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool GetBizHandOverInfoByPeriod(int GNID, System.DateTime BeginDate, System.DateTime EndDate, out string outStr, out string ErrMsg)
    {
      this.__Message.InitializeRequestMessage(__ClientChannel, "BizHandOverRemLibrary", this.__GetActiveInterfaceName(), "GetBizHandOverInfoByPeriod");
      this.__Message.WriteInt32("GNID", GNID);
      // Both ends of the period go to the server as they are. Nothing here checks that BeginDate
      // comes before EndDate.
      this.__Message.WriteDateTime("BeginDate", BeginDate);
      this.__Message.WriteDateTime("EndDate", EndDate);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(__Message);
      bool __local_Result = this.__Message.ReadBoolean("Result");
      outStr = this.__Message.ReadAnsiString("outStr");
      ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
      this.__Message.Clear();
      return __local_Result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool GetBizHandOverInfoByBracer(int GNID, string UserID, out string outStr, out string ErrMsg)
    {
      this.__Message.InitializeRequestMessage(__ClientChannel, "BizHandOverRemLibrary", this.__GetActiveInterfaceName(), "GetBizHandOverInfoByBracer");
      this.__Message.WriteInt32("GNID", GNID);
      // UserID is written as an ANSI string, so characters outside the connection's code page may
      // not arrive intact.
      this.__Message.WriteAnsiString("UserID", UserID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(__Message);
      bool __local_Result = this.__Message.ReadBoolean("Result");
      outStr = this.__Message.ReadAnsiString("outStr");
      ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
      this.__Message.Clear();
      return __local_Result;
    }
    
  }
  
  /// <summary>
  /// The Class which will be used by the Service Client Consumer to access the Service Library "BizHandOverRemService"
  /// </summary>
  public class CoBizHandOverRemService
  {
    /// <summary>
    /// Callers receive the interface type, which keeps their code free of the concrete proxy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IBizHandOverRemService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      return new BizHandOverRemService_Proxy(aMessage,aClientChannel);
    }
    
    
    /// <summary>
    /// The overload for callers that have already configured an IRemoteService component.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IBizHandOverRemService Create(IRemoteService aRemoteService)
    {
      return new BizHandOverRemService_Proxy(aRemoteService);
    }
    
  }
}
