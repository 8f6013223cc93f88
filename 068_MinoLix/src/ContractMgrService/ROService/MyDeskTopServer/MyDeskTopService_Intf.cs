/*
 * Defines the client-side contract for the desk-top service and a proxy that turns each call into
 * a RemObjects SDK request. Every proxy method runs the same sequence on the proxy's single
 * inherited __Message. It initializes the request with the service name, the active interface name
 * and the method name, then writes the inputs by name and finalizes. It dispatches over
 * __ClientChannel, reads Result and the out values by name, and clears the message. Because that
 * message is shared instance state, one call must finish before another starts on the same proxy.
 */
using MinoLix.DA;
using RemObjects.SDK;
using NLog;
using System.Web.SessionState;
using MinoLix.CommonService;
using MinoLix.EMGeneral;

namespace ContractMgrService.ROService.MyDeskTopServer
{
    /// <summary>
    /// Every member returns a success flag and passes details back through out parameters, usually
    /// XML text in dataXml and error text in errMsg.
    /// </summary>
    public interface IMyDeskTopService
    {
        bool GetFlowNavData(out string dataXml, out string errMsg);
        bool GetRemindCaption(out string dataXml, out string errMsg); 
        bool GetEMPersonalityConfig(string userID, out string dataXml, out string errMsg);
        bool GetSynthesisRemind(string projectName, out string dataXml, out string errMsg);
        bool GetSynthesisRemindBySoftName(string applySoftName, out string dataXml, out string errMsg);
        bool GetEMSysRemind(out string dataXml, out string errMsg); 
        bool GetFlowNavTabSheet(out string dataXml, out string errMsg);
        bool GetFlowControlPos(string tabID, out string dataXml, out string errMsg);
        /// <summary>
        /// This is the only member with integer inputs and an integer output; it returns the page
        /// count alongside the page's XML.
        /// </summary>
        bool GetRemindInfoByPageIndex(string userId, int iReader, int currentPage, out int pageCount, out string dataXml, out string errMsg);
        bool GetLayOutContainers(out string dataXml, out string errMsg);
        bool GetUserWidgets(string UserID, out string dataXml, out string errMsg);
        bool GetUserWidget(string userID, string widgetID, out string dataXml, out string errMsg);
        bool SaveLayOutConfig(string UserId, string strXMLConfig ,out string dataXml, out string errMsg);
        /// <summary>
        /// This member returns no dataXml, only the flag and errMsg.
        /// </summary>
        bool DeleteUserConfig(string UserId, out string errMsg);
        bool GetWidget(string WidgetId, out string dataXml, out string errMsg);  
    } 
    #region /**********************类*********************/
    /// <summary>
    /// Implements the interface by forwarding each call to the server; message and channel come
    /// from RemObjects.SDK.Proxy, and the class declares no fields of its own.
    /// </summary>
    public class MyDeskTopService_Proxy : RemObjects.SDK.Proxy, IMyDeskTopService, RemObjects.SDK.IROService

    {
        /// <summary>
        /// Builds the proxy on a given message format and transport channel, using the default
        /// interface name from __GetInterfaceName.
        /// </summary>
        public MyDeskTopService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// Same as above, but aOverrideInterfaceName becomes the active interface name that
        /// __GetActiveInterfaceName supplies to every request.
        /// </summary>
        public MyDeskTopService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Takes the message and channel from an existing remote service object.
        /// </summary>
        public MyDeskTopService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

        /// <summary>
        /// Remote-service form with an overriding interface name, as in the channel-based overload.
        /// </summary>
        public MyDeskTopService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Default interface name; it is the same text as the service name hard-coded in every
        /// request below.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "MyDeskTopService";
        }

        public virtual bool GetFlowNavData(out string dataXml, out string errMsg)
        { 
            // The service name is fixed, while the interface name comes from
            // __GetActiveInterfaceName, so an override constructor changes only the latter.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetFlowNavData"); 
            // There are no inputs to write, so the message is finalized right after
            // initialization.
            this.__Message.FinalizeMessage(); 
            // Dispatch sends the request and returns once the reply is in __Message, which the
            // reads below then consume.
            this.__ClientChannel.Dispatch(this.__Message); 
            // Values are read back by the names the server writes them under; renaming a parameter
            // on only one side breaks the call.
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            // Clearing resets the shared message, so the next call on this proxy starts from an
            // empty request.
            this.__Message.Clear();
            return Result;
        }

        public virtual bool GetRemindCaption(out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetRemindCaption"); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

        public virtual bool GetEMPersonalityConfig(string userID, out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetEMPersonalityConfig"); 
            // Strings go out as ANSI strings under the parameter's name, which has to match the
            // name the server reads.
            this.__Message.WriteAnsiString("userID", userID); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

        public virtual bool GetSynthesisRemind(string projectName, out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetSynthesisRemind"); 
            // The project name is the only input, written under the name projectName.
            this.__Message.WriteAnsiString("projectName", projectName); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

        public virtual bool GetSynthesisRemindBySoftName(string applySoftName, out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetSynthesisRemindBySoftName"); 
            // This call is the same as GetSynthesisRemind, except that the input is sent under the
            // name applySoftName.
            this.__Message.WriteAnsiString("applySoftName", applySoftName); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

        public virtual bool GetEMSysRemind(out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetEMSysRemind"); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

        public virtual bool GetFlowNavTabSheet(out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetFlowNavTabSheet"); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

        public virtual bool GetFlowControlPos(string tabID, out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetFlowControlPos"); 
            // tabID selects which tab's control positions the server returns.
            this.__Message.WriteAnsiString("tabID", tabID); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

        public virtual bool GetRemindInfoByPageIndex(string userId, int iReader, int currentPage, out int pageCount, out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetRemindInfoByPageIndex"); 
            // The user ID is written first, followed by the two integers.
            this.__Message.WriteAnsiString("userId", userId); 
            // iReader and currentPage are sent as 32-bit integers; the server interprets them, and
            // this method does no range checking.
            this.__Message.WriteInt32("iReader", iReader); 
            this.__Message.WriteInt32("currentPage", currentPage); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            // pageCount is read as an integer before the two strings; its value comes from the
            // server's reply, not from anything computed here.
            pageCount = this.__Message.ReadInt32("pageCount"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

        public virtual bool GetLayOutContainers(out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetLayOutContainers"); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

        public virtual bool GetUserWidgets(string UserID, out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetUserWidgets"); 
            // The name written here is UserID, which differs in case from userID in GetUserWidget
            // and GetEMPersonalityConfig; each must match the server's own spelling.
            this.__Message.WriteAnsiString("UserID", UserID); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

        public virtual bool GetUserWidget(string userID, string widgetID, out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetUserWidget"); 
            // Both identifiers are sent as ANSI strings, user first and widget second.
            this.__Message.WriteAnsiString("userID", userID); 
            this.__Message.WriteAnsiString("widgetID", widgetID); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

        public virtual bool SaveLayOutConfig(string UserId, string strXMLConfig, out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "SaveLayOutConfig"); 
            this.__Message.WriteAnsiString("UserId", UserId); 
            // The whole layout configuration travels as one XML string, and the reply still
            // carries both dataXml and errMsg.
            this.__Message.WriteAnsiString("strXMLConfig", strXMLConfig); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

         
        public virtual bool DeleteUserConfig(string UserId, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "DeleteUserConfig");
            this.__Message.WriteAnsiString("UserId", UserId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool Result = this.__Message.ReadBoolean("Result");
            // Only Result and errMsg are read for this call, matching the interface member that
            // has no dataXml.
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return Result;
        }


        public virtual bool GetWidget(string WidgetId, out string dataXml, out string errMsg)
        { 
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "MyDeskTopService", this.__GetActiveInterfaceName(), "GetWidget"); 
            // WidgetId alone selects the widget; unlike GetUserWidget, no user ID is sent.
            this.__Message.WriteAnsiString("WidgetId", WidgetId); 
            this.__Message.FinalizeMessage(); 
            this.__ClientChannel.Dispatch(this.__Message); 
            bool Result = this.__Message.ReadBoolean("Result"); 
            dataXml = this.__Message.ReadAnsiString("dataXml"); 
            errMsg = this.__Message.ReadAnsiString("errMsg"); 
            this.__Message.Clear();
            return Result;
        }

    }

}
#endregion
