/*
 * Client-side proxy for the employee remote service. Each method writes its arguments into a
 * request message, sends it over the client channel, and reads the result and out values back from
 * the same message. The message and channel are held by the base Proxy class and reused for every
 * call, which is why each method clears the message at the end. CoEmpRemService offers static
 * factory methods that build this proxy and return it as IEmpRemService.
 */
namespace MinoLix.Rem.Employee {
    /// <summary>
    /// Proxy class for MinoLix.Rem.Employee.EmpRemService
    /// </summary>
    public class EmpRemService_Proxy : RemObjects.SDK.Proxy, IEmpRemService, RemObjects.SDK.IROService {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EmpRemService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }
        
        /// <summary>
        /// The constructors that take aOverrideInterfaceName pass it on to the base class, so
        /// requests can go out under a name other than the one __GetInterfaceName returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EmpRemService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EmpRemService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EmpRemService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }
        
        /// <summary>
        /// Supplies the interface name EmpRemService to the base class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName() {
            return "EmpRemService";
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetEmpInfoByPostID(string userID, string postID, out string empInfo, out string errorInfo) {
            // The request names the library "EmpService" and the active interface name. The field
            // names written below must match what the receiving side reads.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EmpService", base.__GetActiveInterfaceName(), "GetEmpInfoByPostID");
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.WriteAnsiString("postID", postID);
            base.__Message.FinalizeMessage();
            // Dispatch sends the request and leaves the reply in the same message, so the reads
            // that follow come from the response. They use the field names the server wrote.
            base.__ClientChannel.Dispatch(base.__Message);
            bool resGetEmpInfoByPostID = base.__Message.ReadBoolean("Result");
            empInfo = base.__Message.ReadAnsiString("empInfo");
            errorInfo = base.__Message.ReadAnsiString("errorInfo");
            // Clear is reached only when no exception occurs. It empties the shared message so the
            // next call starts from a clean one.
            base.__Message.Clear();
            return resGetEmpInfoByPostID;
        }
        
        /// <summary>
        /// Sends a request with no parameters; only the method name selects the operation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetEmpViewSchema(out string empViewSchema, out string errorInfo) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EmpService", base.__GetActiveInterfaceName(), "GetEmpViewSchema");
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool resGetEmpViewSchema = base.__Message.ReadBoolean("Result");
            empViewSchema = base.__Message.ReadAnsiString("empViewSchema");
            errorInfo = base.__Message.ReadAnsiString("errorInfo");
            base.__Message.Clear();
            return resGetEmpViewSchema;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetApproveTimeLimit(string userIDList, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EmpService", base.__GetActiveInterfaceName(), "GetApproveTimeLimit");
            base.__Message.WriteAnsiString("userIDList", userIDList);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool resGetApproveTimeLimit = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return resGetApproveTimeLimit;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetEmpByPostionID(string PostIDList, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EmpService", base.__GetActiveInterfaceName(), "GetEmpByPostionID");
            base.__Message.WriteAnsiString("PostIDList", PostIDList);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool resGetEmpByPostionID = base.__Message.ReadBoolean("Result");
            // dataXml is read as a UTF-8 string here, while every other string field in this proxy
            // is read as ANSI. The server has to write this field as UTF-8 for the two sides to
            // agree.
            dataXml = base.__Message.ReadUtf8String("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return resGetEmpByPostionID;
        }
    }
    
    /// <summary>
    /// Class for activating MinoLix.Rem.Employee.EmpRemService
    /// </summary>
    public class CoEmpRemService {
        
        # region Methods
        
        /// <summary>
        /// Each Create call returns a new proxy. Two proxies share a message only if the same
        /// aMessage is passed to both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IEmpRemService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            return new EmpRemService_Proxy(aMessage, aClientChannel);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IEmpRemService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            return new EmpRemService_Proxy(aRemoteService);
        }
        # endregion
    }
}
