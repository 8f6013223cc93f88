/*
 * Client-side RemObjects SDK proxy for the remote GroupSummaryService interface, plus a small
 * factory that returns it as IGroupSummaryService. Each proxy method follows the same sequence on
 * the single __Message and __ClientChannel inherited from Proxy: initialize a request, write the
 * arguments by name, finalize, dispatch, read the boolean Result and the out values from the
 * reply, then clear the message. Because every call reuses that one message object, the steps must
 * stay in this order. Parameter names and the ANSI or UTF-8 choice for each string must match what
 * the server reads and writes.
 */
using System;
using RemObjects.SDK;

namespace MinoLix.GroupSummary
{
    /// <summary>
    /// 分组汇总
    /// </summary>
    public class GroupSummaryService_Proxy : RemObjects.SDK.Proxy, IGroupSummaryService, RemObjects.SDK.IROService
    {
        /// <summary>
        /// The proxy can be bound to an explicit message and channel, or to an IRemoteService. Each
        /// of these has a second overload that also takes aOverrideInterfaceName and passes it to
        /// the base Proxy.
        /// </summary>
        public GroupSummaryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }

        public GroupSummaryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }

        public GroupSummaryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) { }

        public GroupSummaryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { }

        /// <summary>
        /// This is the proxy's own interface name. The request header is built from
        /// __GetActiveInterfaceName, so an override name given to a constructor is passed to the
        /// base for that purpose.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return @"GroupSummaryService";
        }

        /// <summary>
        /// Sends eight values. description is written as UTF-8 while every other string, including
        /// GroupXml, is written as ANSI. iscommonUse travels as a string, not a boolean. The return
        /// value is the server's Result, and errMsg is read from the same reply afterwards.
        /// </summary>
        public virtual bool AddGroupSummaryMethod(string Index, string userId, string methodName, string description, string GroupXml, bool isOpen, string viewName, string iscommonUse, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, @"GroupSummary", this.__GetActiveInterfaceName(), @"AddGroupSummaryMethod");
            this.__Message.WriteAnsiString(@"Index", Index);
            this.__Message.WriteAnsiString(@"userId", userId);
            this.__Message.WriteAnsiString(@"methodName", methodName);
            this.__Message.WriteUtf8String(@"description", description);
            this.__Message.WriteAnsiString(@"GroupXml", GroupXml);
            this.__Message.WriteBoolean(@"isOpen", isOpen);
            this.__Message.WriteAnsiString(@"viewName", viewName);
            this.__Message.WriteAnsiString(@"iscommonUse", iscommonUse);
            // FinalizeMessage has to come after the last write and before Dispatch. The reads that
            // follow take their values from the same message once Dispatch returns.
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean(@"Result");
            @errMsg = this.__Message.ReadAnsiString(@"errMsg");
            // Clear resets the shared message so the next call starts empty. If Dispatch or a read
            // throws, this line is not reached.
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends only the key, written under the lowercase name "index". Add, Update and
        /// UpdateGroupSummaryChart write it as "Index", and each name has to match what the server
        /// expects for that method.
        /// </summary>
        public virtual bool DeleteGroupSummaryMethod(string index, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, @"GroupSummary", this.__GetActiveInterfaceName(), @"DeleteGroupSummaryMethod");
            this.__Message.WriteAnsiString(@"index", index);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean(@"Result");
            @errMsg = this.__Message.ReadAnsiString(@"errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Returns three values from one reply, read in this order: Result, commonQuerySql,
        /// parasXml, errMsg. All are ANSI strings.
        /// </summary>
        public virtual bool GetCommonQueryByGUID(string GUID, string groupTypeXml, out string commonQuerySql, out string parasXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, @"GroupSummary", this.__GetActiveInterfaceName(), @"GetCommonQueryByGUID");
            this.__Message.WriteAnsiString(@"GUID", GUID);
            this.__Message.WriteAnsiString(@"groupTypeXml", groupTypeXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean(@"Result");
            @commonQuerySql = this.__Message.ReadAnsiString(@"commonQuerySql");
            @parasXml = this.__Message.ReadAnsiString(@"parasXml");
            @errMsg = this.__Message.ReadAnsiString(@"errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Same request as GetCommonQueryByGUID, but the reply carries a single commonQueryXml
        /// string in place of the SQL and parameter XML.
        /// </summary>
        public virtual bool GetCommonQueryDataSetByGUID(string GUID, string groupTypeXml, out string commonQueryXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, @"GroupSummary", this.__GetActiveInterfaceName(), @"GetCommonQueryDataSetByGUID");
            this.__Message.WriteAnsiString(@"GUID", GUID);
            this.__Message.WriteAnsiString(@"groupTypeXml", groupTypeXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean(@"Result");
            @commonQueryXml = this.__Message.ReadAnsiString(@"commonQueryXml");
            @errMsg = this.__Message.ReadAnsiString(@"errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// dataXml is read as UTF-8 here, as in GetGroupMethodForUserId. errMsg stays ANSI.
        /// </summary>
        public virtual bool GetGroupMethodForCode(string Code, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, @"GroupSummary", this.__GetActiveInterfaceName(), @"GetGroupMethodForCode");
            this.__Message.WriteAnsiString(@"Code", Code);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean(@"Result");
            @dataXml = this.__Message.ReadUtf8String(@"dataXml");
            @errMsg = this.__Message.ReadAnsiString(@"errMsg");
            this.__Message.Clear();
            return __result;
        }

        public virtual bool GetGroupMethodForUserId(string userId, string viewName, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, @"GroupSummary", this.__GetActiveInterfaceName(), @"GetGroupMethodForUserId");
            this.__Message.WriteAnsiString(@"userId", userId);
            this.__Message.WriteAnsiString(@"viewName", viewName);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean(@"Result");
            @dataXml = this.__Message.ReadUtf8String(@"dataXml");
            @errMsg = this.__Message.ReadAnsiString(@"errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// The parameter is sent under the name "durrentUserId" exactly as spelled. Unlike the two
        /// GetGroupMethod calls, dataXml is read here as ANSI.
        /// </summary>
        public virtual bool GetSummarySchema(string durrentUserId, string viewName, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, @"GroupSummary", this.__GetActiveInterfaceName(), @"GetSummarySchema");
            this.__Message.WriteAnsiString(@"durrentUserId", durrentUserId);
            this.__Message.WriteAnsiString(@"viewName", viewName);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean(@"Result");
            @dataXml = this.__Message.ReadAnsiString(@"dataXml");
            @errMsg = this.__Message.ReadAnsiString(@"errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Updates a method by Index without resending userId, GroupXml or viewName. As in
        /// AddGroupSummaryMethod, only description is written as UTF-8.
        /// </summary>
        public virtual bool UpdateGroupSummaryMethod(string Index, string methodName, string description, bool isOpen, string iscommonUse, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, @"GroupSummary", this.__GetActiveInterfaceName(), @"UpdateGroupSummaryMethod");
            this.__Message.WriteAnsiString(@"Index", Index);
            this.__Message.WriteAnsiString(@"methodName", methodName);
            this.__Message.WriteUtf8String(@"description", description);
            this.__Message.WriteBoolean(@"isOpen", isOpen);
            this.__Message.WriteAnsiString(@"iscommonUse", iscommonUse);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean(@"Result");
            @errMsg = this.__Message.ReadAnsiString(@"errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the chart's axes and type as four ANSI strings, keyed by Index.
        /// </summary>
        public virtual bool UpdateGroupSummaryChart(string Index, string XAxis, string YAxis, string ChartType, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, @"GroupSummary", this.__GetActiveInterfaceName(), @"UpdateGroupSummaryChart");
            this.__Message.WriteAnsiString(@"Index", Index);
            this.__Message.WriteAnsiString(@"XAxis", XAxis);
            this.__Message.WriteAnsiString(@"YAxis", YAxis);
            this.__Message.WriteAnsiString(@"ChartType", ChartType);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean(@"Result");
            @errMsg = this.__Message.ReadAnsiString(@"errMsg");
            this.__Message.Clear();
            return __result;
        }
    }

    /// <summary>
    /// Factory whose overloads mirror the proxy's constructors that take no override name. Callers
    /// receive the interface type rather than GroupSummaryService_Proxy.
    /// </summary>
    public class CoGroupSummaryService
    {
        public static IGroupSummaryService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new GroupSummaryService_Proxy(aMessage, aClientChannel);
        }

        public static IGroupSummaryService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new GroupSummaryService_Proxy(aRemoteService);
        }
    }
}
