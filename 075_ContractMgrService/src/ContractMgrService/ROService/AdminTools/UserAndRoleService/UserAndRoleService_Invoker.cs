/*
 * Turns incoming RemObjects SDK request messages into calls on the user-and-role service, turns
 * the results back into response messages, and supplies the object those calls run on.
 * UserAndRoleService_Activator.CreateInstance builds a new UserAndRoleService. Each static Invoke_
 * method receives that instance, reads the named parameters from the message, casts the instance
 * to IUserAndRoleService and calls the matching method. The same message object is then
 * reinitialised as the response, written with Result first, any out values next and errMsg last,
 * and finalized before the response options are set. The methods share no state; everything flows
 * through their arguments.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.DataBaseClient;
using System.Data.Sql;

namespace ContractMgrService.ROService.AdminTools.UserAndRoleService
{
    /// <summary>
    /// 用户角色管理服务调用分发
    /// </summary>
    [RemObjects.SDK.Server.Invoker]
    public class UserAndRoleService_Invoker : RemObjects.SDK.Server.Invoker
    {
        /// <summary>
        /// The parameterless constructor lets the SDK create the invoker. It needs no fields
        /// because every Invoke_ method is static and works only on its arguments.
        /// </summary>
        public UserAndRoleService_Invoker() : base()
        {
        }

        /// <summary>
        /// The pattern every Invoke_ method follows: all inputs are read before
        /// InitializeResponseMessage reuses the same message object for the reply. The parameter
        /// name strings, and the order of reads and writes, must agree with what the client proxy
        /// sends and expects.
        /// </summary>
        public static void Invoke_AddRoleName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string roleName = __Message.ReadAnsiString("roleName");
            bool result;
            string errMsg;
            // The cast succeeds for instances from UserAndRoleService_Activator, because
            // UserAndRoleService implements IUserAndRoleService; an instance of any other type
            // would throw InvalidCastException here. The call goes through the interface, so it
            // reaches the virtual method on the service class.
            result = ((IUserAndRoleService)__Instance).AddRoleName(roleName, out errMsg);
            // Service name and interface name are both UserAndRoleService, matching the Name in
            // the ServiceAttribute; the last argument names the method this reply answers.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "AddRoleName");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            // FinalizeMessage closes the reply after its last field, so every Write call has to
            // come before it.
            __Message.FinalizeMessage();
            // The out parameter must be assigned before returning; roDefault requests no special
            // response handling.
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Four strings are read in the order userID, userName, password, loginName, and passed to
        /// AddNewUser in that same order. Only Result and errMsg come back.
        /// </summary>
        public static void Invoke_AddNewUser(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string userID = __Message.ReadAnsiString("userID");
            string userName = __Message.ReadAnsiString("userName");
            string password = __Message.ReadAnsiString("password");
            string loginName = __Message.ReadAnsiString("loginName");
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).AddNewUser(userID, userName, password, loginName, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "AddNewUser");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same shape as AddRoleName: one string goes in, and Result and errMsg come back.
        /// </summary>
        public static void Invoke_DeleteRole(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string roleName = __Message.ReadAnsiString("roleName");
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).DeleteRole(roleName, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "DeleteRole");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_DeleteUser(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string userID = __Message.ReadAnsiString("userID");
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).DeleteUser(userID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "DeleteUser");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Adds a payload field: userList is written between Result and errMsg, so the reply
        /// carries three fields in that order.
        /// </summary>
        public static void Invoke_GetEmployeeByRoleName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string roleName = __Message.ReadAnsiString("roleName");
            bool result;
            string userList, errMsg;
            result = ((IUserAndRoleService)__Instance).GetEmployeeByRoleName(roleName, out userList, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "GetEmployeeByRoleName");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("userList", userList);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// operateType and keyValue are read and forwarded without any checks here; funType follows
        /// Result in the reply.
        /// </summary>
        public static void Invoke_GetFunType(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string operateType = __Message.ReadAnsiString("operateType");
            string keyValue = __Message.ReadAnsiString("keyValue");
            bool result;
            string funType, errMsg;
            result = ((IUserAndRoleService)__Instance).GetFunType(operateType, keyValue, out funType, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "GetFunType");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("funType", funType);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Takes the same two inputs as GetFunType. The outXml text is written as a plain ANSI
        /// string field and is not parsed or checked by the invoker.
        /// </summary>
        public static void Invoke_GetPopedomList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string operateType = __Message.ReadAnsiString("operateType");
            string keyValue = __Message.ReadAnsiString("keyValue");
            bool result;
            string outXml, errMsg;
            result = ((IUserAndRoleService)__Instance).GetPopedomList(operateType, keyValue, out outXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "GetPopedomList");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// No inputs are read, so the request carries only the method call; the reply is Result,
        /// roleList, errMsg.
        /// </summary>
        public static void Invoke_GetRoleList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            bool result;
            string roleList, errMsg;
            result = ((IUserAndRoleService)__Instance).GetRoleList(out roleList, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "GetRoleList");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("roleList", roleList);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same no-input shape as GetRoleList, with userList as the payload field.
        /// </summary>
        public static void Invoke_GetUserList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            bool result;
            string userList, errMsg;
            result = ((IUserAndRoleService)__Instance).GetUserList(out userList, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "GetUserList");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("userList", userList);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same no-input shape, with userListCaption written between Result and errMsg.
        /// </summary>
        public static void Invoke_GetUserListCaption(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            bool result;
            string userListCaption, errMsg;
            result = ((IUserAndRoleService)__Instance).GetUserListCaption(out userListCaption, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "GetUserListCaption");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("userListCaption", userListCaption);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// dataXml arrives as a single ANSI string and is handed on unparsed, so any validation of
        /// its content happens in the manager.
        /// </summary>
        public static void Invoke_SavePopedom(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string operateType = __Message.ReadAnsiString("operateType");
            string keyValue = __Message.ReadAnsiString("keyValue");
            string dataXml = __Message.ReadAnsiString("dataXml");
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).SavePopedom(operateType, keyValue, dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "SavePopedom");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// loginName is read before userID, the same order as the UpdateLoginName signature.
        /// </summary>
        public static void Invoke_UpdateLoginName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string loginName = __Message.ReadAnsiString("loginName");
            string userID = __Message.ReadAnsiString("userID");
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).UpdateLoginName(loginName, userID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "UpdateLoginName");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// password, loginName and userID are read and passed in that order. Reordering the reads
        /// would not fail at compile time, since all three are strings, but would hand the service
        /// mismatched values.
        /// </summary>
        public static void Invoke_UpdatePassword(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string password = __Message.ReadAnsiString("password");
            string loginName = __Message.ReadAnsiString("loginName");
            string userID = __Message.ReadAnsiString("userID");
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).UpdatePassword(password, loginName, userID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "UpdatePassword");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// roleName and userList are read as two strings and passed unchanged; the same two fields
        /// are read by Invoke_UpdateUserPopedomByRole below.
        /// </summary>
        public static void Invoke_UpdateUserOfRole(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string roleName = __Message.ReadAnsiString("roleName");
            string userList = __Message.ReadAnsiString("userList");
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).UpdateUserOfRole(roleName, userList, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "UpdateUserOfRole");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same inputs and reply as UpdateUserOfRole but routed to a different service method; the
        /// response name must name this method.
        /// </summary>
        public static void Invoke_UpdateUserPopedomByRole(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string roleName = __Message.ReadAnsiString("roleName");
            string userList = __Message.ReadAnsiString("userList");
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).UpdateUserPopedomByRole(roleName, userList, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "UpdateUserPopedomByRole");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Takes no input. The response method name uses the interface spelling UpgratePopedom so
        /// that it matches the member the client called.
        /// </summary>
        public static void Invoke_UpgratePopedom(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).UpgratePopedom(out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "UpgratePopedom");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// oldRoleName is read first and newRoleName second, matching the parameter order of
        /// ModifyRoleName.
        /// </summary>
        public static void Invoke_ModifyRoleName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string oldRoleName = __Message.ReadAnsiString("oldRoleName");
            string newRoleName = __Message.ReadAnsiString("newRoleName");
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).ModifyRoleName(oldRoleName, newRoleName, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "ModifyRoleName");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Two booleans go back: Result is the call's return value and isExist its out answer. Both
        /// are written before errMsg, so a client has to read them in that order to reach errMsg.
        /// </summary>
        public static void Invoke_ValidateNewLogName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string userID = __Message.ReadAnsiString("userID");
            string newLogName = __Message.ReadAnsiString("newLogName");
            bool result, isExist;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).ValidateNewLogName(userID, newLogName, out isExist, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "ValidateNewLogName");
            __Message.WriteBoolean("Result", result);
            __Message.WriteBoolean("isExist", isExist);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same three-field reply as ValidateNewLogName: Result, isExist, errMsg.
        /// </summary>
        public static void Invoke_ValidateRoleNameExist(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string roleName = __Message.ReadAnsiString("roleName");
            bool result, isExist;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).ValidateRoleNameExist(roleName, out isExist, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "ValidateRoleNameExist");
            __Message.WriteBoolean("Result", result);
            __Message.WriteBoolean("isExist", isExist);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// The method name string keeps the lower-case u of ValidateuserExist, because the response
        /// name must match the interface member the client called.
        /// </summary>
        public static void Invoke_ValidateuserExist(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string userID = __Message.ReadAnsiString("userID");
            bool result, isExist;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).ValidateuserExist(userID, out isExist, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "ValidateuserExist");
            __Message.WriteBoolean("Result", result);
            __Message.WriteBoolean("isExist", isExist);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// deptCode is the only input; dataXml is written between Result and errMsg.
        /// </summary>
        public static void Invoke_GetPopedomUserByDeptCode(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string deptCode = __Message.ReadAnsiString("deptCode");
            bool result;
            string dataXml, errMsg;
            result = ((IUserAndRoleService)__Instance).GetPopedomUserByDeptCode(deptCode, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "GetPopedomUserByDeptCode");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same reply layout as GetPopedomUserByDeptCode, but keyed by roleName.
        /// </summary>
        public static void Invoke_GetPopedomUserByRoleName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string roleName = __Message.ReadAnsiString("roleName");
            bool result;
            string dataXml, errMsg;
            result = ((IUserAndRoleService)__Instance).GetPopedomUserByRoleName(roleName, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "GetPopedomUserByRoleName");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// funId is read with ReadInt32 rather than as text, so the client must send it as a 32-bit
        /// integer. The reply carries two XML strings, main before detail, followed by errMsg.
        /// </summary>
        public static void Invoke_GetFieldPopedomData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string postId = __Message.ReadAnsiString("postId");
            int funId = __Message.ReadInt32("funId");
            bool result;
            string mainDataXml, detailDataXml, errMsg;
            result = ((IUserAndRoleService)__Instance).GetFieldPopedomData(postId, funId, out mainDataXml, out detailDataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "GetFieldPopedomData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("mainDataXml", mainDataXml);
            __Message.WriteAnsiString("detailDataXml", detailDataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Six inputs are read in order. DetailTableGNID and SaveFieldName are read under those
        /// exact capitalised names, which must match the client's parameter names even though the
        /// locals here use camel case.
        /// </summary>
        public static void Invoke_SaveFieldPopedom(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string postId = __Message.ReadAnsiString("postId");
            int funId = __Message.ReadInt32("funId");
            int detailTableGNID = __Message.ReadInt32("DetailTableGNID");
            string saveFieldName = __Message.ReadAnsiString("SaveFieldName");
            string fieldList = __Message.ReadAnsiString("fieldList");
            string openType = __Message.ReadAnsiString("openType");
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).SaveFieldPopedom(postId, funId, detailTableGNID, saveFieldName, fieldList, openType, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "SaveFieldPopedom");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Only funId is read; the response name is the interface spelling
        /// GetFiledPopedomSchemaXml.
        /// </summary>
        public static void Invoke_GetFiledPopedomSchemaXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            bool result;
            string dataXml, errMsg;
            result = ((IUserAndRoleService)__Instance).GetFiledPopedomSchemaXml(funId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "GetFiledPopedomSchemaXml");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// NewRoleName and CopyRoleName are read with capital initials; the new name comes first in
        /// both the message and the call.
        /// </summary>
        public static void Invoke_CopyRole(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string newRoleName = __Message.ReadAnsiString("NewRoleName");
            string copyRoleName = __Message.ReadAnsiString("CopyRoleName");
            bool result;
            string errMsg;
            result = ((IUserAndRoleService)__Instance).CopyRole(newRoleName, copyRoleName, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserAndRoleService", "UserAndRoleService", "CopyRole");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// 用户角色管理服务实例创建
    /// </summary>
    [RemObjects.SDK.Activator]
    public class UserAndRoleService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public UserAndRoleService_Activator() : base()
        {
        }

        /// <summary>
        /// Called when the SDK needs a service object. Each call returns a new UserAndRoleService,
        /// which creates its own UserAndRoleManager, so instances returned here do not share a
        /// manager.
        /// </summary>
        public override IROService CreateInstance()
        {
            return new UserAndRoleService();
        }
    }
}
