/*
 * Client-side proxy for the NavigationService contract. Each interface method packs its arguments
 * into the base proxy's message, sends it over the client channel, and unpacks the boolean Result
 * and the out strings from the reply. Every call runs the same fixed sequence on base.__Message:
 * InitializeRequestMessage, the Write calls, FinalizeMessage, Dispatch, the Read calls, then
 * Clear. Parameters are written and read in declared order under their declared names, which must
 * agree with the server's side of the contract. CoNavigationService provides static factories that
 * build the proxy and return it typed as INavigationService.
 */
namespace MinoLix.BL.ROService.NavigationServer
{
    #region
    
    using RemObjects.SDK;
    
    #endregion


    #region Interface Proxy class
    public class NavigationService_Proxy : RemObjects.SDK.Proxy, INavigationService
    {

        /// <summary>
        /// Takes an explicit message and channel. The three debugger attributes on this and every
        /// other member make the debugger step over these members rather than into them.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public NavigationService_Proxy(
                    RemObjects.SDK.IMessage aMessage,
                    RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, 
                    aClientChannel)
        {
        }
        
        /// <summary>
        /// Same as the message-and-channel constructor but also passes aOverrideInterfaceName to
        /// the base proxy.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public NavigationService_Proxy(
                    RemObjects.SDK.IMessage aMessage,
                    RemObjects.SDK.IClientChannel aClientChannel,
                    string aOverrideInterfaceName) : 
                base(aMessage, 
                    aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Hands an IRemoteService to the base proxy instead of a separate message and channel.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public NavigationService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) :
                base(aRemoteService)
        {
        }

        /// <summary>
        /// IRemoteService form that also carries an interface-name override.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public NavigationService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) :
                base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Supplies the default interface name, which matches the service name every method passes
        /// as the second argument of InitializeRequestMessage.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override string __GetInterfaceName() {
            return "NavigationService";
        }


        /// <summary>
        /// With no arguments to write, FinalizeMessage follows InitializeRequestMessage directly.
        /// After Dispatch the reply is read as Result, then dataXml, then errMsg, with both strings
        /// read as ANSI strings.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool GetFlowNavTabSheet(out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "GetFlowNavTabSheet");
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            // Reads must come after Dispatch, which is the point where the server's reply is in
            // the message.
            bool Result = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            // Clear empties the message so the proxy's next call starts from a fresh request.
            base.__Message.Clear();
            return Result;
        }

        /// <summary>
        /// tabSheetId goes out as a 32-bit integer under the name "tabSheetId". The reply is read
        /// in the same Result, dataXml, errMsg layout as GetFlowNavTabSheet.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool GetControlInfo(int tabSheetId, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "GetControlInfo");
            base.__Message.WriteInt32("tabSheetId", tabSheetId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
        /// <summary>
        /// Same request and reply shape as GetControlInfo, differing only in the method name sent
        /// to the server.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool GetOtherIcon(int tabSheetId, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "GetOtherIcon");
            base.__Message.WriteInt32("tabSheetId", tabSheetId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
        /// <summary>
        /// Parameterless read like GetFlowNavTabSheet. The dataXml returned is the string the
        /// server writes, passed through with no parsing here.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool GetAllFlowControlPos(out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "GetAllFlowControlPos");
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }

        /// <summary>
        /// Sends the control id under the name "id", the same key DeleteFlowControlPos uses.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool GetFlowControlById(int id, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "GetFlowControlById");
            base.__Message.WriteInt32("id", id);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
        /// <summary>
        /// Parameterless read with the Result, dataXml, errMsg reply order shared by every
        /// data-returning method in this proxy.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool GetEMFlowView(out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "GetEMFlowView");
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
        /// <summary>
        /// Writes funId, picName and tabId in that order. Only Result and errMsg are read from the
        /// reply, since this command returns no dataXml.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool AddFlowFun(int funId, string picName, int tabId, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "AddFlowFun");
            base.__Message.WriteInt32("funId", funId);
            base.__Message.WriteAnsiString("picName", picName);
            base.__Message.WriteInt32("tabId", tabId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
        /// <summary>
        /// Writes the same three values as AddFlowFun in the same order, then keyVal last.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool UpdateFlowFunList(int funId, string picName, int tabId,int keyVal, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "UpdateFlowFunList");
            base.__Message.WriteInt32("funId", funId);
            base.__Message.WriteAnsiString("picName", picName);
            base.__Message.WriteInt32("tabId", tabId);
            base.__Message.WriteInt32("keyVal", keyVal);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
        /// <summary>
        /// Both caption and tabId travel as ANSI strings, so unlike GetControlInfo the tab id here
        /// is not sent as an integer.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool UpdateFlowTab(string caption, string tabId, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "UpdateFlowTab");
            base.__Message.WriteAnsiString("caption", caption);
            base.__Message.WriteAnsiString("tabId", tabId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
        /// <summary>
        /// Sends only the caption. No id comes back, because the reply holds just Result and
        /// errMsg.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool SaveFlowTab(string caption, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "SaveFlowTab");
            base.__Message.WriteAnsiString("caption", caption);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
        /// <summary>
        /// tabSheetId is written as a string here, though GetControlInfo and GetOtherIcon send a
        /// parameter of the same name as Int32.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool DeleteFlowTab(string tabSheetId, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "DeleteFlowTab");
            base.__Message.WriteAnsiString("tabSheetId", tabSheetId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
        /// <summary>
        /// Passes the caller's dataXml through unchanged as one ANSI string. Producing XML the
        /// server accepts is up to the caller.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool SaveFlowControlPos(string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "SaveFlowControlPos");
            base.__Message.WriteAnsiString("dataXml", dataXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
        /// <summary>
        /// Integer id under the key "id", as in GetFlowControlById, with only Result and errMsg
        /// read back.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool DeleteFlowControlPos(int id, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "DeleteFlowControlPos");
            base.__Message.WriteInt32("id", id);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }

        /// <summary>
        /// Writes tabId as Int32, whereas UpdateFlowTab sends its tabId as a string.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool GetFlowControlByTabId(int tabId, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "GetFlowControlByTabId");
            base.__Message.WriteInt32("tabId", tabId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
        /// <summary>
        /// Same request shape as SaveFlowControlPos: one dataXml string goes in, and Result and
        /// errMsg come back.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public virtual bool ResumeNavConfig(string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "NavigationService", base.__GetActiveInterfaceName(), "ResumeNavConfig");
            base.__Message.WriteAnsiString("dataXml", dataXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool Result = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return Result;
        }
    }
    /// <summary>
    /// Static factory pair that builds NavigationService_Proxy and returns it as
    /// INavigationService, so callers depend only on the contract. Neither factory exposes the
    /// constructors that take an interface-name override.
    /// </summary>
    public class CoNavigationService
    {
        
        /// <summary>
        /// Message-and-channel form, forwarding both arguments to the matching proxy constructor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static INavigationService Create(
                        RemObjects.SDK.IMessage aMessage,
                        RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new NavigationService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Remote-service form. Like the other overload, each call makes a new proxy instance.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static INavigationService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            return new NavigationService_Proxy(aRemoteService);
        }
    }
    #endregion
}
