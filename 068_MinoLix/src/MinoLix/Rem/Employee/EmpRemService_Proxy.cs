/*
 * Client-side RemObjects SDK proxy for the EmpRemService interface. Each method writes its
 * arguments into the inherited message and dispatches it on the client channel. It then reads the
 * Boolean Result and the out values back and clears the message. CoEmpRemService offers static
 * factories that return the proxy typed as IEmpRemService.
 */
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace MinoLix.Rem.Employee
{
    public class EmpRemService_Proxy : RemObjects.SDK.Proxy, IEmpRemService, RemObjects.SDK.IROService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmpRemService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmpRemService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmpRemService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmpRemService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Default interface name for requests; the call methods ask __GetActiveInterfaceName,
        /// which is used in its place and can reflect an override passed to a constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName()
        {
            return "EmpRemService";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetEmpInfoByPostID(string userID, string postID, out string empInfo, out string errorInfo)
        {
            // Arguments and results are written and read by name, so "userID", "postID", "empInfo"
            // and "errorInfo" must match the server's method definition.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "EmpService", this.__GetActiveInterfaceName(), "GetEmpInfoByPostID");
            this.__Message.WriteAnsiString("userID", userID);
            this.__Message.WriteAnsiString("postID", postID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            empInfo = this.__Message.ReadAnsiString("empInfo");
            errorInfo = this.__Message.ReadAnsiString("errorInfo");
            // Every method shares the one __Message, so Clear readies it for the next call, and
            // calls on one proxy must not run at the same time.
            this.__Message.Clear();
            return __result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetEmpViewSchema(out string empViewSchema, out string errorInfo)
        {
            // This call sends no arguments; only the result and the two out strings come back.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "EmpService", this.__GetActiveInterfaceName(), "GetEmpViewSchema");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            empViewSchema = this.__Message.ReadAnsiString("empViewSchema");
            errorInfo = this.__Message.ReadAnsiString("errorInfo");
            this.__Message.Clear();
            return __result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetApproveTimeLimit(string userIDList, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "EmpService", this.__GetActiveInterfaceName(), "GetApproveTimeLimit");
            this.__Message.WriteAnsiString("userIDList", userIDList);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetEmpByPostionID(string PostIDList, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "EmpService", this.__GetActiveInterfaceName(), "GetEmpByPostionID");
            this.__Message.WriteAnsiString("PostIDList", PostIDList);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            // dataXml is read as UTF-8 here, while the other strings in this proxy are ANSI; the
            // reader must match how the server writes each field.
            dataXml = this.__Message.ReadUtf8String("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
 
    }

    /// <summary>
    /// Factory whose Create overloads mirror two of the proxy constructors and hide the concrete
    /// type behind IEmpRemService.
    /// </summary>
    public class CoEmpRemService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEmpRemService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new EmpRemService_Proxy(aMessage, aClientChannel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEmpRemService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new EmpRemService_Proxy(aRemoteService);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CoEmpRemService()
        {
        }
    }
  
}
