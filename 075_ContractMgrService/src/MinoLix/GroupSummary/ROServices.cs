/*
 * Provides the client side of the remote "GroupSummaryService" interface. The proxy gives each
 * interface method a typed call that packs the arguments into a RemObjects message under the
 * "GroupSummary" library name. It then dispatches that message synchronously over a client channel
 * and unpacks the boolean result and out values. CoGroupSummaryService is the factory callers use
 * to get such a proxy as an IGroupSummaryService. EMSerialPara is a separate serializable
 * name/value pair.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.GroupSummary;
using System.Resources;
using RemObjects.SDK.Server.ClassFactories;



namespace MinoLix.GroupSummary
{
    /// <summary>
    /// The [Serializable] attribute lets instances go through .NET serialization. ParaValue is
    /// typed object, so any value stored there must itself be serializable for that to succeed.
    /// </summary>
    [Serializable]
    public class EMSerialPara
    {
        /// <summary>
        /// Starts as an empty string rather than null, while ParaValue starts as null until set.
        /// </summary>
        private string _paraName = "";

        public string ParaName
        {
            get { return _paraName; }
            set { _paraName = value; }
        }
        private Object _paraValue;

        public object ParaValue
        {
            get { return _paraValue; }
            set { _paraValue = value; }
        }
    }
    
    /// <summary>
    /// One proxy reuses a single message object for every call, filling it, dispatching it and
    /// clearing it again. Calls on the same proxy instance therefore share that message.
    /// </summary>
    public class GroupSummaryService_Proxy : RemObjects.SDK.Proxy, IGroupSummaryService, RemObjects.SDK.IROService
    {
        public GroupSummaryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// Overloads with aOverrideInterfaceName let requests go out under a different interface
        /// name than the default returned by __GetInterfaceName.
        /// </summary>
        public GroupSummaryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public GroupSummaryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
        {
        }
        public GroupSummaryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }
        /// <summary>
        /// Default interface name written into every request. It must match the name the server
        /// registers for this service.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "GroupSummaryService";
        }
        /// <summary>
        /// Arguments are written in the order the server-side interface declares them. Only
        /// description is sent as UTF-8, and every other string goes as ANSI, so the encoding must
        /// match the server's declaration.
        /// </summary>
        public virtual bool AddGroupSummaryMethod(string Index, string userId, string methodName, string description, string GroupXml, bool isOpen, string viewName, string iscommonUse, out string errMsg)
        {
            // Resets the shared message for a new request, naming the channel, the "GroupSummary"
            // library, the active interface and the method to invoke.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GroupSummary", this.__GetActiveInterfaceName(), "AddGroupSummaryMethod");
            this.__Message.WriteAnsiString("Index", Index);
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.WriteAnsiString("methodName", methodName);
            this.__Message.WriteUtf8String("description", description);
            this.__Message.WriteAnsiString("GroupXml", GroupXml);
            this.__Message.WriteBoolean("isOpen", isOpen);
            this.__Message.WriteAnsiString("viewName", viewName);
            this.__Message.WriteAnsiString("iscommonUse", iscommonUse);
            // Closes the request so nothing more can be written before it is sent.
            this.__Message.FinalizeMessage();
            // Blocks until the server's response has been read into the same message object, which
            // is why the reads follow directly.
            this.__ClientChannel.Dispatch(this.__Message);
            // The reply is read back with "Result" first and then the out parameters in declared
            // order.
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing after the reads readies the message for the proxy's next call. If Dispatch
            // or a read throws, this line is not reached.
            this.__Message.Clear();
            return result;
        }
        public virtual bool DeleteGroupSummaryMethod(string index, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GroupSummary", this.__GetActiveInterfaceName(), "DeleteGroupSummaryMethod");
            this.__Message.WriteAnsiString("index", index);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        /// <summary>
        /// Returns two out strings besides errMsg: the query SQL and its parameters as XML. They
        /// are read in that order after Result.
        /// </summary>
        public virtual bool GetCommonQueryByGUID(string GUID, string groupTypeXml, out string commonQuerySql, out string parasXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GroupSummary", this.__GetActiveInterfaceName(), "GetCommonQueryByGUID");
            this.__Message.WriteAnsiString("GUID", GUID);
            this.__Message.WriteAnsiString("groupTypeXml", groupTypeXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = __Message.ReadBoolean("Result");
            commonQuerySql = __Message.ReadAnsiString("commonQuerySql");
            parasXml = __Message.ReadAnsiString("parasXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        public virtual bool GetCommonQueryDataSetByGUID(string GUID, string groupTypeXml, out string commonQueryXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GroupSummary", this.__GetActiveInterfaceName(), "GetCommonQueryDataSetByGUID");
            this.__Message.WriteAnsiString("GUID", GUID);
            this.__Message.WriteAnsiString("groupTypeXml", groupTypeXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = __Message.ReadBoolean("Result");
            commonQueryXml = __Message.ReadAnsiString("commonQueryXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        public virtual bool GetGroupMethodForCode(string Code, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GroupSummary", this.__GetActiveInterfaceName(), "GetGroupMethodForCode");
            this.__Message.WriteAnsiString("Code", Code);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = __Message.ReadBoolean("Result");
            // Here dataXml is read as UTF-8, as in GetGroupMethodForUserId, whereas
            // GetSummarySchema reads its dataXml as ANSI. Each must agree with the server's
            // declared type.
            dataXml = __Message.ReadUtf8String("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        public virtual bool GetGroupMethodForUserId(string userId, string viewName, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GroupSummary", this.__GetActiveInterfaceName(), "GetGroupMethodForUserId");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.WriteAnsiString("viewName", viewName);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadUtf8String("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        public virtual bool GetSummarySchema(string durrentUserId, string viewName, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GroupSummary", this.__GetActiveInterfaceName(), "GetSummarySchema");
            this.__Message.WriteAnsiString("durrentUserId", durrentUserId);
            this.__Message.WriteAnsiString("viewName", viewName);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        public virtual bool UpdateGroupSummaryMethod(string Index, string methodName, string description, bool isOpen, string iscommonUse, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GroupSummary", this.__GetActiveInterfaceName(), "UpdateGroupSummaryMethod");
            this.__Message.WriteAnsiString("Index", Index);
            this.__Message.WriteAnsiString("methodName", methodName);
            this.__Message.WriteUtf8String("description", description);
            this.__Message.WriteBoolean("isOpen", isOpen);
            this.__Message.WriteAnsiString("iscommonUse", iscommonUse);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        public virtual bool UpdateGroupSummaryChart(string Index, string XAxis, string YAxis, string ChartType, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GroupSummary", this.__GetActiveInterfaceName(), "UpdateGroupSummaryChart");
            this.__Message.WriteAnsiString("Index", Index);
            this.__Message.WriteAnsiString("XAxis", XAxis);
            this.__Message.WriteAnsiString("YAxis", YAxis);
            this.__Message.WriteAnsiString("ChartType", ChartType);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
    }
    /// <summary>
    /// Factory that hides the proxy type behind IGroupSummaryService. Both overloads mirror the
    /// proxy constructors that take no interface-name override.
    /// </summary>
    public class CoGroupSummaryService
    {
        /// <summary>
        /// Wraps an existing message and channel pair. The returned proxy writes into that message
        /// and sends it on that channel for every call.
        /// </summary>
        public static IGroupSummaryService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new GroupSummaryService_Proxy(aMessage, aClientChannel);
        }

        public static IGroupSummaryService Create(IRemoteService aRemoteService)
        {
            return new GroupSummaryService_Proxy(aRemoteService);
        }
    }
}
