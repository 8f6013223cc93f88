/*
 * Client proxy for a remote auditor-configuration service over the RemObjects SDK, plus a factory
 * that returns it as IAuditIndividuationConfigService. Each of the three methods initializes the
 * proxy's shared message for the "AuditIndividuationConfigLibrary" library and writes its inputs
 * by name. It then dispatches the message on the client channel, reads the boolean "Result" and
 * the out strings, and clears the message, so calls on one instance must not overlap.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;

namespace MinoLix.Rem.ROService.AuditIndividuationConfig
{
  public class AuditIndividuationConfigService_Proxy : RemObjects.SDK.Proxy, IAuditIndividuationConfigService, RemObjects.SDK.IROService
  {
    public AuditIndividuationConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
            base(aMessage, aClientChannel)
    {
    }
    
    public AuditIndividuationConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
            base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    public AuditIndividuationConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
            base(aRemoteService)
    {
    }
    
    public AuditIndividuationConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
            base(aRemoteService, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Interface name sent with each request unless an override was supplied to a constructor.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "AuditIndividuationConfigService";
    }
    
    /// <summary>
    /// Sends userid and reads dataXml then errMsg, both as Ansi strings.
    /// </summary>
    public virtual bool GetAuditorCongfigDs(string userid, out string dataXml, out string errMsg)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "AuditIndividuationConfigLibrary", __GetActiveInterfaceName(), "GetAuditorCongfigDs");
      __loc1.WriteAnsiString("userid", userid);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// GNID is written as Int32 here, while DeleteAuditConfig sends its GNID as an Ansi string;
    /// each write must keep the type the server declares for that operation.
    /// </summary>
    public virtual bool AddAuditorCongfig(string userID, int GNID, string auditUserID, string auditUserName, out string errMsg)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "AuditIndividuationConfigLibrary", __GetActiveInterfaceName(), "AddAuditorCongfig");
      __loc1.WriteAnsiString("userID", userID);
      __loc1.WriteInt32("GNID", GNID);
      __loc1.WriteAnsiString("auditUserID", auditUserID);
      __loc1.WriteAnsiString("auditUserName", auditUserName);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// Both keys go as Ansi strings, and only errMsg comes back besides Result.
    /// </summary>
    public virtual bool DeleteAuditConfig(string userID, string GNID, out string errMsg)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "AuditIndividuationConfigLibrary", __GetActiveInterfaceName(), "DeleteAuditConfig");
      __loc1.WriteAnsiString("userID", userID);
      __loc1.WriteAnsiString("GNID", GNID);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __loc2;
    }
  }
  
  /// <summary>
  /// Factory exposing only the two non-override constructors; callers receive the interface type,
  /// not the proxy class.
  /// </summary>
  public class CoAuditIndividuationConfigService
  {
    public static IAuditIndividuationConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new AuditIndividuationConfigService_Proxy(aMessage, aClientChannel);
    }
    
    public static IAuditIndividuationConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new AuditIndividuationConfigService_Proxy(aRemoteService);
    }
  }
}
