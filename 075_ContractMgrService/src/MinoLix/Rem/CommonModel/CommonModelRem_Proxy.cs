/*
 * RemObjects SDK client proxy for the remote CommonModelRem interface. Each method writes its
 * inputs into the shared request message by parameter name, dispatches it over the client channel,
 * and reads back a boolean Result and string out-parameters by name. The constructors only forward
 * the message, channel or remote service, plus an optional interface-name override, to the base
 * Proxy. All methods share the one message object, so each call writes, dispatches, reads and
 * clears it in sequence.
 */
#pragma warning disable 1591

namespace MinoLix.Rem.CommonModel {
    /// <summary>
    /// This is an interface wrapper that implements the base RO
    /// functionality using a typed instance
    /// </summary>
    public class CommonModelRem_Proxy : RemObjects.SDK.Proxy, ICommonModelRem, RemObjects.SDK.IROService {
        public CommonModelRem_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }
        
        /// <summary>
        /// The override name goes to the base Proxy; each request passes both the fixed
        /// CommonModelRem name and the base class's active interface name.
        /// </summary>
        public CommonModelRem_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }
        
        public CommonModelRem_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }
        
        public CommonModelRem_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }
        
        /// <summary>
        /// The fixed service name, which every request in this class also passes explicitly.
        /// </summary>
        protected override string __GetInterfaceName() {
            return "CommonModelRem";
        }
        
        /// <summary>
        /// Sends PostID as an ANSI string. Outputs are read by name, so the names Result, outXml
        /// and ErrMsg have to match the server's parameter names exactly.
        /// </summary>
        public virtual bool GetEmployeeInfoByPostID(string PostID, out string outXml, out string ErrMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonModelRem", this.__GetActiveInterfaceName(), "GetEmployeeInfoByPostID");
            this.__Message.WriteAnsiString("PostID", PostID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            outXml = this.__Message.ReadAnsiString("outXml");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            // Clear runs only after all reads succeed; an exception from Dispatch or a read leaves
            // the message as it is.
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Sends two XML inputs and reads three outputs, including the view name alongside the
        /// result XML.
        /// </summary>
        public virtual bool GetEmployeeInfoByXML(string SearchConditionXml, string OrderConditionXml, out string outXml, out string viewName, out string ErrMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonModelRem", this.__GetActiveInterfaceName(), "GetEmployeeInfoByXML");
            this.__Message.WriteAnsiString("SearchConditionXml", SearchConditionXml);
            this.__Message.WriteAnsiString("OrderConditionXml", OrderConditionXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            outXml = this.__Message.ReadAnsiString("outXml");
            viewName = this.__Message.ReadAnsiString("viewName");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return __result;
        }
        
        public virtual bool NullDataSet(string viewName, out string outXml, out string ErrMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonModelRem", this.__GetActiveInterfaceName(), "NullDataSet");
            this.__Message.WriteAnsiString("viewName", viewName);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            outXml = this.__Message.ReadAnsiString("outXml");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Takes no inputs, so the request is finalized right after initialization.
        /// </summary>
        public virtual bool GetAllEmployeeInfo(out string outXml, out string ErrMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonModelRem", this.__GetActiveInterfaceName(), "GetAllEmployeeInfo");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            outXml = this.__Message.ReadAnsiString("outXml");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return __result;
        }
        
        public virtual bool GetDSFromBVFC(string ViewName, out string outXml, out string ErrMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonModelRem", this.__GetActiveInterfaceName(), "GetDSFromBVFC");
            this.__Message.WriteAnsiString("ViewName", ViewName);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            outXml = this.__Message.ReadAnsiString("outXml");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// The error output is read under the name errorInfo, not ErrMsg as in the earlier methods.
        /// </summary>
        public virtual bool GetDSFromDepartment(out string outXml, out string errorInfo) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonModelRem", this.__GetActiveInterfaceName(), "GetDSFromDepartment");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            outXml = this.__Message.ReadAnsiString("outXml");
            errorInfo = this.__Message.ReadAnsiString("errorInfo");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Sends the condition XML and reads back a GUID string; GetXmlCondition below takes a
        /// parameter of the same name.
        /// </summary>
        public virtual bool SaveXmlConditionToDB(string xmlCondition, out string GUID, out string errorInfo) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonModelRem", this.__GetActiveInterfaceName(), "SaveXmlConditionToDB");
            this.__Message.WriteAnsiString("xmlCondition", xmlCondition);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            GUID = this.__Message.ReadAnsiString("GUID");
            errorInfo = this.__Message.ReadAnsiString("errorInfo");
            this.__Message.Clear();
            return __result;
        }
        
        public virtual bool GetXmlCondition(string GUID, out string xmlCondition, out string errorInfo) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonModelRem", this.__GetActiveInterfaceName(), "GetXmlCondition");
            this.__Message.WriteAnsiString("GUID", GUID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            xmlCondition = this.__Message.ReadAnsiString("xmlCondition");
            errorInfo = this.__Message.ReadAnsiString("errorInfo");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// Sends the condition XML itself rather than a GUID and reads back the result XML.
        /// </summary>
        public virtual bool GetDSByXmlCondition(string xmlCondition, out string outXml, out string errorInfo) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonModelRem", this.__GetActiveInterfaceName(), "GetDSByXmlCondition");
            this.__Message.WriteAnsiString("xmlCondition", xmlCondition);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            outXml = this.__Message.ReadAnsiString("outXml");
            errorInfo = this.__Message.ReadAnsiString("errorInfo");
            this.__Message.Clear();
            return __result;
        }
        
        /// <summary>
        /// The only method whose input is written as an Int32 instead of an ANSI string.
        /// </summary>
        public virtual bool GetSysModuleById(int gnid, out string dataXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonModelRem", this.__GetActiveInterfaceName(), "GetSysModuleById");
            this.__Message.WriteInt32("gnid", gnid);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
    }
}
#pragma warning restore 1591
