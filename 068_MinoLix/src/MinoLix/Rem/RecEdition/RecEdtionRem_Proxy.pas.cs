namespace MinoLix.Rem.RecEdition {
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Types;
  using RemObjects.SDK.Server;
  /// <summary>
  /// Class RecEdtionRem_Proxy.
  /// </summary>
  public class RecEdtionRem_Proxy : Proxy, IRecEdtionRem, IROService {
    /// <summary>
    /// Initializes a new instance of the RecEdtionRem_Proxy class.
    /// </summary>
    public RecEdtionRem_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel) {
    }
    
    /// <summary>
    /// Initializes a new instance of the RecEdtionRem_Proxy class.
    /// </summary>
    public RecEdtionRem_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName) {
    }
    
    /// <summary>
    /// Initializes a new instance of the RecEdtionRem_Proxy class.
    /// </summary>
    public RecEdtionRem_Proxy(IRemoteService aRemoteService) : 
        base(aRemoteService) {
    }
    
    /// <summary>
    /// Initializes a new instance of the RecEdtionRem_Proxy class.
    /// </summary>
    public RecEdtionRem_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName) {
    }
    
    /// <summary>
    /// Must match the remote service name exactly, including the "RecEdtionRem" spelling, or the
    /// requests will not route.
    /// </summary>
    protected override string __GetInterfaceName() {
      return ("RecEdtionRem");
    }
    
    /// <summary>
    /// 取得当前编辑日志信息
    /// </summary>
    /// <returns>
    /// Function Result Type: Boolean
    /// </returns>
    public virtual bool GetEditionInfo(int GNID, string SourceID, out string outStr, out string ErrMsg) {
      // Same fixed write, dispatch, read and clear sequence as the other proxies; the parameter
      // and result names have to match the server.
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "RecEdition", this.__GetActiveInterfaceName(), "GetEditionInfo");
      this.__Message.WriteInt32("GNID", GNID);
      this.__Message.WriteAnsiString("SourceID", SourceID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      // Result comes first, then outStr and ErrMsg, in the order the server writes them.
      bool _result = this.__Message.ReadBoolean("Result");
      outStr = this.__Message.ReadAnsiString("outStr");
      ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
      this.__Message.Clear();
      return _result;
    }
    
    /// <summary>
    /// 取得当前编辑的明细日志ID串
    /// </summary>
    /// <returns>
    /// Function Result Type: Boolean
    /// </returns>
    public virtual bool GetDetailEditionInfoByID(int GNID, string ID, out string outStr, out string ErrMsg) {
      // Takes a detail record ID rather than a SourceID, and returns that record's revision-log
      // IDs as a single string in outStr.
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "RecEdition", this.__GetActiveInterfaceName(), "GetDetailEditionInfoByID");
      this.__Message.WriteInt32("GNID", GNID);
      this.__Message.WriteAnsiString("ID", ID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool _result = this.__Message.ReadBoolean("Result");
      outStr = this.__Message.ReadAnsiString("outStr");
      ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
      this.__Message.Clear();
      return _result;
    }
  }
  
  /// <summary>
  /// Factory that returns the proxy behind the IRecEdtionRem interface.
  /// </summary>
  public class CoRecEdtionRem {
    
    public static IRecEdtionRem Create(IMessage aMessage, IClientChannel aClientChannel) {
      return new RecEdtionRem_Proxy(aMessage, aClientChannel);
    }
    
    public static IRecEdtionRem Create(IRemoteService aRemoteService) {
      return new RecEdtionRem_Proxy(aRemoteService);
    }
  }
}
