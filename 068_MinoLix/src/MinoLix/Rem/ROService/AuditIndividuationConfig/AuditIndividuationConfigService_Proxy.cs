using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace MinoLix.Rem.ROService.AuditIndividuationConfig
{
  // Make sure that the code in each ServerModule you use has a corresponding
  // `using` statement to inherit from this namespace:
  //
  //   using MinoLix.Rem.ROService.AuditIndividuationConfig;

  /// <summary>
  /// Proxy class for 'AuditIndividuationConfigService'.
  /// This class implements the interface 'IAuditIndividuationConfigService',
  /// as well as inheriting from the class `RemObjects.SDK.Proxy`.
  /// </summary>
  /// <remarks>
  /// This class is usually instantiated via the `CoAuditIndividuationConfigService` 
  /// helper class.
  /// </remarks>

  public class AuditIndividuationConfigService_Proxy : RemObjects.SDK.Proxy, IAuditIndividuationConfigService, RemObjects.SDK.IROService  {

    /// <summary>
    /// Creates a new proxy instance. 
    /// </summary>
    /// <param name="aMessage">
    /// The message used to communicate with the server.
    /// </param>
    /// <param name="aClientChannel">
    /// The channel the message will be using for communications
    /// </param>

    public AuditIndividuationConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }

    /// <summary>
    /// Creates a new proxy instance. 
    /// </summary>
    /// <param name="aMessage">
    /// The message used to communicate with the server.
    /// </param>
    /// <param name="aClientChannel">
    /// The channel the message will be using for communications
    /// </param>
    /// <param name="aOverrideInterfaceName">
    /// The name of a different interface to talk to. Use this for implementing
    /// other (external) RemObjects SDK interfaces.
    /// </param>

    public AuditIndividuationConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }

    /// <summary>
    /// Creates a new proxy instance. 
    /// </summary>

    public AuditIndividuationConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService ) : base(aRemoteService ) { }

    /// <summary>
    /// Creates a new proxy instance. 
    /// </summary>

    public AuditIndividuationConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService , string aOverrideInterfaceName) : base(aRemoteService , aOverrideInterfaceName) { }

    /// <summary>
    /// This name must match the service name on the server.
    /// </summary>
    protected override string __GetInterfaceName() {
      return "AuditIndividuationConfigService";
    }

    /// <summary>
    /// Every call follows the same order: initialize, write arguments, finalize, dispatch, read
    /// results, clear. Reads use the server's parameter names, with Result first.
    /// </summary>
    public virtual bool GetAuditorCongfigDs(string userid, out string dataXml, out string errMsg) {
      __Message.InitializeRequestMessage(__ClientChannel, "AuditIndividuationConfigLibrary", __GetActiveInterfaceName(), "GetAuditorCongfigDs");
      __Message.WriteAnsiString("userid", userid);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool ___result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // __Message is one object shared by every call on this proxy. Clearing it makes the next
      // call start from an empty message.
      __Message.Clear();
      return ___result;
    }

    public virtual bool AddAuditorCongfig(string userID, int GNID, string auditUserID, string auditUserName, out string errMsg) {
      __Message.InitializeRequestMessage(__ClientChannel, "AuditIndividuationConfigLibrary", __GetActiveInterfaceName(), "AddAuditorCongfig");
      __Message.WriteAnsiString("userID", userID);
      __Message.WriteInt32("GNID", GNID);
      __Message.WriteAnsiString("auditUserID", auditUserID);
      __Message.WriteAnsiString("auditUserName", auditUserName);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool ___result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return ___result;
    }

    public virtual bool DeleteAuditConfig(string userID, string GNID, out string errMsg) {
      __Message.InitializeRequestMessage(__ClientChannel, "AuditIndividuationConfigLibrary", __GetActiveInterfaceName(), "DeleteAuditConfig");
      __Message.WriteAnsiString("userID", userID);
      __Message.WriteAnsiString("GNID", GNID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool ___result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return ___result;
    }
  }
}
