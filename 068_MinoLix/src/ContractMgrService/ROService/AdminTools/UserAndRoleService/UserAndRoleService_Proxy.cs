/*
 * Client-side stub that turns each IUserAndRoleService call into a RemObjects SDK request and
 * turns the reply back into a return value and out values. Every method runs one sequence on the
 * inherited __Message and __ClientChannel. It initializes a request naming the service and the
 * operation, writes the inputs by name, finalizes, and dispatches over the channel. It then reads
 * the boolean Result, reads each out value in declaration order, and clears the message. All calls
 * on one proxy reuse that single message object, so the steps must stay in this order and every
 * read must finish before Clear. CoUserAndRoleService wraps two of the constructors as factories
 * that return the interface.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.UserAndRoleService
{
  /// <summary>
  /// The class declares no fields of its own, so all request state lives in the base Proxy. Every
  /// method is virtual, so a subclass can replace a single call while keeping the rest.
  /// </summary>
  public class UserAndRoleService_Proxy : RemObjects.SDK.Proxy, IUserAndRoleService
  {
    /// <summary>
    /// These constructors pass their arguments straight to the base Proxy and check nothing here,
    /// so a null message, channel or remote service reaches the base unchanged.
    /// </summary>
    public UserAndRoleService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }
    /// <summary>
    /// The override name goes only to the base. In this class it can take effect only through
    /// __GetActiveInterfaceName(), which each request passes alongside the fixed
    /// "UserAndRoleService" name.
    /// </summary>
    public UserAndRoleService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }
    public UserAndRoleService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) { }
    public UserAndRoleService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {}

    /// <summary>
    /// This is the fixed interface name. Each method also repeats the same literal when it
    /// initializes its request, so renaming the service means changing every copy.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return @"UserAndRoleService";
    }

    public virtual bool AddRoleName(string roleName, out string errMsg)
    {
        // The request gets both the fixed service name and the active interface name, so an
        // override name from the constructor can reach it. The quoted method name picks the server
        // operation.
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"AddRoleName");
        // The quoted field names written here and read below are the names sent on the wire.
        // Renaming a C# parameter changes nothing that is sent, but editing a quoted name does.
        __Message.WriteAnsiString(@"roleName", @roleName);
        __Message.FinalizeMessage();
        // Dispatch sends the finished request, and the reply is read back from the same __Message
        // object. That is why the reads below use __Message and no new object.
        __ClientChannel.Dispatch(__Message);
        // Result is read first and errMsg second. Both come from the reply and nothing is computed
        // locally, so the meaning of false and the text of errMsg are set by the server.
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        // Clear resets the shared message so the next call on this proxy starts from an empty
        // request. The result is held in a local first so it outlives the clear.
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// This is the same sequence with four inputs, written in the order userID, userName, password,
    /// loginName. The password is sent as an ordinary AnsiString field like the others.
    /// </summary>
    public virtual bool AddNewUser(string userID, string userName, string password, string loginName, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"AddNewUser");
        __Message.WriteAnsiString(@"userID", @userID);
        __Message.WriteAnsiString(@"userName", @userName);
        __Message.WriteAnsiString(@"password", @password);
        __Message.WriteAnsiString(@"loginName", @loginName);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    public virtual bool DeleteRole(string roleName, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"DeleteRole");
        __Message.WriteAnsiString(@"roleName", @roleName);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    public virtual bool DeleteUser(string userID, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"DeleteUser");
        __Message.WriteAnsiString(@"userID", @userID);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// Two strings are read after Result: userList, then errMsg. The list arrives as one string,
    /// and this proxy does not interpret its format.
    /// </summary>
    public virtual bool GetEmployeeByRoleName(string roleName, out string userList, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"GetEmployeeByRoleName");
        __Message.WriteAnsiString(@"roleName", @roleName);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        userList = __Message.ReadAnsiString(@"userList");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// operateType and keyValue are both sent as plain strings, in that order. funType comes back
    /// as a string and is read before errMsg.
    /// </summary>
    public virtual bool GetFunType(string operateType, string keyValue, out string funType, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"GetFunType");
        __Message.WriteAnsiString(@"operateType", @operateType);
        __Message.WriteAnsiString(@"keyValue", @keyValue);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        funType = __Message.ReadAnsiString(@"funType");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// The inputs match GetFunType but the operation differs. outXml is returned as an untouched
    /// string, so any XML parsing happens in the caller.
    /// </summary>
    public virtual bool GetPopedomList(string operateType, string keyValue, out string outXml, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"GetPopedomList");
        __Message.WriteAnsiString(@"operateType", @operateType);
        __Message.WriteAnsiString(@"keyValue", @keyValue);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        outXml = __Message.ReadAnsiString(@"outXml");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// There are no inputs, so the request goes straight from initialization to FinalizeMessage.
    /// Only roleList and errMsg are read after Result.
    /// </summary>
    public virtual bool GetRoleList(out string roleList, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"GetRoleList");
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        roleList = __Message.ReadAnsiString(@"roleList");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    public virtual bool GetUserList(out string userList, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"GetUserList");
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        userList = __Message.ReadAnsiString(@"userList");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    public virtual bool GetUserListCaption(out string userListCaption, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"GetUserListCaption");
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        userListCaption = __Message.ReadAnsiString(@"userListCaption");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// This sends operateType and keyValue as GetPopedomList does, plus dataXml as a third string.
    /// Only Result and errMsg come back, so nothing here confirms what the server stored.
    /// </summary>
    public virtual bool SavePopedom(string operateType, string keyValue, string dataXml, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"SavePopedom");
        __Message.WriteAnsiString(@"operateType", @operateType);
        __Message.WriteAnsiString(@"keyValue", @keyValue);
        __Message.WriteAnsiString(@"dataXml", @dataXml);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    public virtual bool UpdateLoginName(string loginName, string userID, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"UpdateLoginName");
        __Message.WriteAnsiString(@"loginName", @loginName);
        __Message.WriteAnsiString(@"userID", @userID);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// Inputs are written as password, loginName, userID. UpdateLoginName writes loginName before
    /// userID, so the write order follows each method's own parameter list and not a shared
    /// pattern.
    /// </summary>
    public virtual bool UpdatePassword(string password, string loginName, string userID, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"UpdatePassword");
        __Message.WriteAnsiString(@"password", @password);
        __Message.WriteAnsiString(@"loginName", @loginName);
        __Message.WriteAnsiString(@"userID", @userID);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    public virtual bool UpdateUserOfRole(string roleName, string userList, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"UpdateUserOfRole");
        __Message.WriteAnsiString(@"roleName", @roleName);
        __Message.WriteAnsiString(@"userList", @userList);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// This writes the same two fields as UpdateUserOfRole and differs only in the quoted operation
    /// name. Mixing up the two methods would reach the other server operation with no local error.
    /// </summary>
    public virtual bool UpdateUserPopedomByRole(string roleName, string userList, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"UpdateUserPopedomByRole");
        __Message.WriteAnsiString(@"roleName", @roleName);
        __Message.WriteAnsiString(@"userList", @userList);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// There are no inputs, so the request carries only the operation name. The quoted name is sent
    /// verbatim and has to match the server-side operation exactly as spelled.
    /// </summary>
    public virtual bool UpgratePopedom(out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"UpgratePopedom");
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    public virtual bool ModifyRoleName(string oldRoleName, string newRoleName, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"ModifyRoleName");
        __Message.WriteAnsiString(@"oldRoleName", @oldRoleName);
        __Message.WriteAnsiString(@"newRoleName", @newRoleName);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// Two booleans come back, Result and then isExist. They are separate reply fields, so a true
    /// Result on its own does not give the value of isExist.
    /// </summary>
    public virtual bool ValidateNewLogName(string userID, string newLogName, out bool isExist, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"ValidateNewLogName");
        __Message.WriteAnsiString(@"userID", @userID);
        __Message.WriteAnsiString(@"newLogName", @newLogName);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        isExist = __Message.ReadBoolean(@"isExist");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// This has the same reply layout as ValidateNewLogName but takes roleName as its single input.
    /// </summary>
    public virtual bool ValidateRoleNameExist(string roleName, out bool isExist, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"ValidateRoleNameExist");
        __Message.WriteAnsiString(@"roleName", @roleName);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        isExist = __Message.ReadBoolean(@"isExist");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// This has the same shape as ValidateRoleNameExist, with userID as the only input. The quoted
    /// operation name keeps its lower-case "u" because it is sent verbatim.
    /// </summary>
    public virtual bool ValidateuserExist(string userID, out bool isExist, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"ValidateuserExist");
        __Message.WriteAnsiString(@"userID", @userID);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        isExist = __Message.ReadBoolean(@"isExist");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    public virtual bool GetPopedomUserByDeptCode(string deptCode, out string dataXml, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"GetPopedomUserByDeptCode");
        __Message.WriteAnsiString(@"deptCode", @deptCode);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        dataXml = __Message.ReadAnsiString(@"dataXml");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    public virtual bool GetPopedomUserByRoleName(string roleName, out string dataXml, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"GetPopedomUserByRoleName");
        __Message.WriteAnsiString(@"roleName", @roleName);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        dataXml = __Message.ReadAnsiString(@"dataXml");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// The types are mixed: postId is written as an AnsiString and funId as an Int32. Three strings
    /// come back in the order mainDataXml, detailDataXml, errMsg.
    /// </summary>
    public virtual bool GetFieldPopedomData(string postId, int funId, out string mainDataXml, out string detailDataXml, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"GetFieldPopedomData");
        __Message.WriteAnsiString(@"postId", @postId);
        // Each field's writer has to match that field's type in the operation. funId goes through
        // WriteInt32, so it cannot be sent as text without changing both sides.
        __Message.WriteInt32(@"funId", @funId);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        mainDataXml = __Message.ReadAnsiString(@"mainDataXml");
        detailDataXml = __Message.ReadAnsiString(@"detailDataXml");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// Six inputs alternate between AnsiString and Int32 writes, with funId and DetailTableGNID as
    /// the two integers. Only Result and errMsg are read back.
    /// </summary>
    public virtual bool SaveFieldPopedom(string postId, int funId, int DetailTableGNID, string SaveFieldName, string fieldList, string openType, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"SaveFieldPopedom");
        __Message.WriteAnsiString(@"postId", @postId);
        __Message.WriteInt32(@"funId", @funId);
        __Message.WriteInt32(@"DetailTableGNID", @DetailTableGNID);
        __Message.WriteAnsiString(@"SaveFieldName", @SaveFieldName);
        __Message.WriteAnsiString(@"fieldList", @fieldList);
        __Message.WriteAnsiString(@"openType", @openType);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// The only input is the Int32 funId. The quoted operation name is sent exactly as written, and
    /// dataXml comes back as an uninterpreted string.
    /// </summary>
    public virtual bool GetFiledPopedomSchemaXml(int funId, out string dataXml, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"GetFiledPopedomSchemaXml");
        __Message.WriteInt32(@"funId", @funId);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        dataXml = __Message.ReadAnsiString(@"dataXml");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

    /// <summary>
    /// NewRoleName is written before CopyRoleName. Both are strings, so swapping the arguments at a
    /// call site still compiles but sends each name under the other field.
    /// </summary>
    public virtual bool CopyRole(string NewRoleName, string CopyRoleName, out string errMsg)
    {
        __Message.InitializeRequestMessage(__ClientChannel, @"UserAndRoleService", __GetActiveInterfaceName(), @"CopyRole");
        __Message.WriteAnsiString(@"NewRoleName", @NewRoleName);
        __Message.WriteAnsiString(@"CopyRoleName", @CopyRoleName);
        __Message.FinalizeMessage();
        __ClientChannel.Dispatch(__Message);
        bool __Result = __Message.ReadBoolean(@"Result");
        errMsg = __Message.ReadAnsiString(@"errMsg");
        __Message.Clear();
        return __Result;
    }

  }

  /// <summary>
  /// These static factories return the proxy typed as IUserAndRoleService, so callers depend only
  /// on the interface. Neither overload accepts an override interface name, so a caller that needs
  /// one must construct UserAndRoleService_Proxy directly.
  /// </summary>
  public class CoUserAndRoleService
  {
    public static IUserAndRoleService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new UserAndRoleService_Proxy(aMessage, aClientChannel);
    }

    /// <summary>
    /// This overload passes the remote service to the base, in place of a message and channel pair.
    /// </summary>
    public static IUserAndRoleService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new UserAndRoleService_Proxy(aRemoteService);
    }
  }
}
