/*
 * Dispatches remote calls to a password service through the RemObjects SDK. Each static Invoke_
 * method reads its named ANSI-string parameters from the incoming message and casts the service
 * instance to IUserPasswordService. It then calls the matching method and writes the boolean
 * Result and any out strings back as a response on the same message object before finalizing it.
 * The activator supplies a fresh UserPasswordService each time CreateInstance is called, and every
 * invoker reports ResponseOptions.None.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.SystemTools
{
    [Invoker]
    public  class UserPasswordService_Invoker : Invoker
    {
        public UserPasswordService_Invoker() {            
        }
        /// <summary>
        /// Reads userId, calls GetLoginName, and answers with Result, loginName and errMsg; the
        /// field names written here are the ones the client side has to read back.
        /// </summary>
        public static void Invoke_GetLoginName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string __Local_userId = __Message.ReadAnsiString("userId");
            bool __Local_Result;
            string __Local_loginName;
            string __Local_errMsg;
            // The cast throws InvalidCastException if the instance passed in does not implement
            // IUserPasswordService, and in that case no response is written.
            __Local_Result = ((IUserPasswordService)__Instance).GetLoginName(__Local_userId, out __Local_loginName, out __Local_errMsg);
            // The request parameters are read before this point because the same message object is
            // turned into the response from here on.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserPassword", "UserPasswordService", "GetLoginName");
            __Message.WriteBoolean("Result", __Local_Result);
            __Message.WriteAnsiString("loginName", __Local_loginName);
            __Message.WriteAnsiString("errMsg", __Local_errMsg);
            __Message.FinalizeMessage();
            // No special response handling is requested; the finalized message is the whole reply.
            __oResponseOptions = ResponseOptions.None;
        }
        /// <summary>
        /// Takes both userId and loginName, so the service can check the login name against other
        /// users; only Result and errMsg come back.
        /// </summary>
        public static void Invoke_ValidateLoginNameRepeat(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string __Local_userId = __Message.ReadAnsiString("userId");
            string __Local_loginName = __Message.ReadAnsiString("loginName");
            bool __Local_Result;
            string __Local_errMsg;
            __Local_Result = ((IUserPasswordService)__Instance).ValidateLoginNameRepeat(__Local_userId, __Local_loginName, out __Local_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserPassword", "UserPasswordService", "ValidateLoginNameRepeat");
            __Message.WriteBoolean("Result", __Local_Result);
            __Message.WriteAnsiString("errMsg", __Local_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        /// <summary>
        /// Same shape as GetLoginName, but the out value is returned under the field name
        /// "Password".
        /// </summary>
        public static void Invoke_GetPassWordByUserID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string __Local_userId = __Message.ReadAnsiString("userId");
            bool __Local_Result;
            string __Local_Password;
            string __Local_errMsg;
            __Local_Result = ((IUserPasswordService)__Instance).GetPassWordByUserID(__Local_userId, out __Local_Password, out __Local_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserPassword", "UserPasswordService", "GetPassWordByUserID");
            __Message.WriteBoolean("Result", __Local_Result);
            __Message.WriteAnsiString("Password", __Local_Password);
            __Message.WriteAnsiString("errMsg", __Local_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
        /// <summary>
        /// Reads password, loginName and userID in that order and passes them to UpdatePassWord in
        /// the same order; only Result and errMsg are returned.
        /// </summary>
        public static void Invoke_UpdatePassWord(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string __Local_password = __Message.ReadAnsiString("password");
            string __Local_loginName = __Message.ReadAnsiString("loginName");
            string __Local_userID = __Message.ReadAnsiString("userID");
            bool __Local_Result;
            string __Local_errMsg;
            __Local_Result = ((IUserPasswordService)__Instance).UpdatePassWord(__Local_password, __Local_loginName, __Local_userID, out __Local_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "UserPassword", "UserPasswordService", "UpdatePassWord");
            __Message.WriteBoolean("Result", __Local_Result);
            __Message.WriteAnsiString("errMsg", __Local_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
    }
    [Activator]
    public  class UserPasswordService_Activator : ServiceActivator
    {
        public UserPasswordService_Activator() {
        }
        /// <summary>
        /// Each call creates a new service object, so no state is kept between calls through this
        /// activator.
        /// </summary>
        public override IROService CreateInstance() {
            return new UserPasswordService();
        }
    }
}
