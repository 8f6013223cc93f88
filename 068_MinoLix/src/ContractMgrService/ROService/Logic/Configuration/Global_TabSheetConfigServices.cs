/*
 * Declares the client side of a remote tab-sheet configuration service built on the RemObjects
 * SDK: an interface listing the operations, a proxy class that turns each call into a request
 * message, and a factory that hands the proxy out through the interface. Every proxy method
 * follows the same sequence on the one message object it inherits. It initializes the request with
 * the channel and method name, writes the inputs, finalizes, and dispatches over the client
 * channel. It then reads the Boolean result followed by the out strings, and clears the message.
 * Record data moves as XML strings, and failure text comes back in errMsg.
 */
using System;
using RemObjects.SDK;



namespace ContractMgrService.ROService.Logic.Configuration
{
    /// <summary>
    /// Each operation reports its outcome as a Boolean plus out strings. The proxy fills the data
    /// out parameters from the response whatever the flag says, so callers should test the return
    /// value before relying on dataXml or ID.
    /// </summary>
    public interface ITabSheetConfigService : IROService
    {
        bool GetTabCaption(int funID, string language, out string dataXml, out string errMsg);

        bool GetTabSheetID(int funID, string tabSheetType, string tabSheetID, out string ID, out string errMsg);

        bool InsertTablSheet(string dataXml, out string errMsg);

        bool UpdateTabSheet(string ID, string dataXml, out string errMsg);

        bool GetTabSheetIDAndGNID(string ID, out string dataXml, out string errMsg);

        bool GetInputUIID(int funID, string tabSheetID, out string dataXml, out string errMsg);

        bool DeleteTabSheet(string ID, out string errMsg);

        /// <summary>
        /// 用于获取 功能ID为 1530（合同相关文件的编号管理） 和 234（合同台账的编号管理）大类配置  类型为1或者3的配置，
        /// 以便获取XML保存到数据库的GNExpXML这个字段
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="outXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSpecialInfoByID(string ID, out string outXml, out string errMsg);
    }

    /// <summary>
    /// Keeps no fields of its own; all methods share the inherited __Message, so one instance must
    /// not run two calls at the same time.
    /// </summary>
    public class TabSheetConfigService_Proxy : Proxy, ITabSheetConfigService, IROService
    {
        /// <summary>
        /// The four constructors only forward to the base Proxy: either a message and channel
        /// supplied directly, or an IRemoteService, each optionally with an interface name to use
        /// instead of the default.
        /// </summary>
        public TabSheetConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public TabSheetConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, String aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public TabSheetConfigService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public TabSheetConfigService_Proxy(IRemoteService aRemoteService, String aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Interface name this proxy reports to the base class; the request methods still pass the
        /// literal service name separately to InitializeRequestMessage.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "TabSheetConfigService";
        }

        public virtual Boolean GetTabCaption(int funID, String language, out String dataXml, out String errMsg)
        {
            // The names and order of the written parameters must match what the server method
            // expects, or the request cannot be decoded on the other side.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "GetTabCaption");
            this.__Message.WriteInt32("funID", funID);
            this.__Message.WriteAnsiString("language", language);
            this.__Message.FinalizeMessage();
            // After Dispatch the response is read back from the same message object, so the reads
            // below must follow the server's output order: Result first, then dataXml, then
            // errMsg.
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            // Clear resets the shared message so that the next call on this proxy starts from an
            // empty request.
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// funID travels as an Int32 and both tab-sheet strings as ANSI strings; the matching key
        /// comes back in ID and is assigned even when Result is false.
        /// </summary>
        public virtual Boolean GetTabSheetID(int funID, String tabSheetType, String tabSheetID, out String ID, out String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "GetTabSheetID");
            this.__Message.WriteInt32("funID", funID);
            this.__Message.WriteAnsiString("tabSheetType", tabSheetType);
            this.__Message.WriteAnsiString("tabSheetID", tabSheetID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            ID = this.__Message.ReadAnsiString("ID");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Creates a record from a single XML payload; only errMsg is returned, so this call gives
        /// back no key for the new record.
        /// </summary>
        public virtual Boolean InsertTablSheet(String dataXml, out String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "InsertTablSheet");
            this.__Message.WriteAnsiString("dataXml", dataXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// The key is written before the replacement XML, following the parameter order of the
        /// interface method.
        /// </summary>
        public virtual Boolean UpdateTabSheet(String ID, String dataXml, out String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "UpdateTabSheet");
            this.__Message.WriteAnsiString("ID", ID);
            this.__Message.WriteAnsiString("dataXml", dataXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Looks up a record by its key and returns the tab-sheet ID and function ID data together
        /// in one XML string.
        /// </summary>
        public virtual Boolean GetTabSheetIDAndGNID(String ID, out String dataXml, out String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "GetTabSheetIDAndGNID");
            this.__Message.WriteAnsiString("ID", ID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Unlike the other lookups, this one combines an integer function ID with a string
        /// tab-sheet ID to select the input UI data.
        /// </summary>
        public virtual Boolean GetInputUIID(int funID, String tabSheetID, out String dataXml, out String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "GetInputUIID");
            this.__Message.WriteInt32("funID", funID);
            this.__Message.WriteAnsiString("tabSheetID", tabSheetID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Deletion is by key only, and the outcome is reported through the flag and errMsg.
        /// </summary>
        public virtual Boolean DeleteTabSheet(String ID, out String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "DeleteTabSheet");
            this.__Message.WriteAnsiString("ID", ID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Same shape as the other single-key lookups, except that the XML is read under the name
        /// outXml rather than dataXml; that name must stay in step with the server.
        /// </summary>
        public virtual bool GetSpecialInfoByID(string ID, out string outXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "GetSpecialInfoByID");
            this.__Message.WriteAnsiString("ID", ID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            outXml = this.__Message.ReadAnsiString("outXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }    
    }
    /// <summary>
    /// Factory that returns the proxy typed as ITabSheetConfigService, so callers depend only on
    /// the interface; it offers no overload with an override interface name.
    /// </summary>
    public class CoTabSheetConfigService
    {
        public static ITabSheetConfigService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return (new TabSheetConfigService_Proxy(aMessage, aClientChannel));
        }

        public static ITabSheetConfigService Create(IRemoteService aRemoteService)
        {
            return (new TabSheetConfigService_Proxy(aRemoteService));
        }
    }
}
