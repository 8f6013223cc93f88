/*
 * Server-side dispatch for the SysModuleAssociateConfigService calls: the RemObjects SDK server
 * calls one static Invoke_ method per incoming request, passing in the service object and the
 * request message. Each method reads the named input parameters from the message and casts the
 * service object to ISysModuleAssociateConfigService. It calls the matching method, then
 * reinitializes the same message as the response. It writes the Boolean under "Result", followed
 * by the out strings. No method keeps state between calls. The parameter names, their types and
 * the order of writes form the wire contract that the client side must match.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.Util.Str;
namespace ContractMgrService.ROService.SysModuleAssociateConfigServer
{
    [Invoker]
    public class SysModuleAssociateConfigService_Invoker:RemObjects.SDK.Server.Invoker
    {
/// <summary>
/// Holds no state; every handler is static and works only through the arguments passed in.
/// </summary>
public SysModuleAssociateConfigService_Invoker() {}

        /// <summary>
        /// Reads the single dataXml string, passes it to UpdateRelationSort and answers with the
        /// Boolean and errMsg. Inputs are read before InitializeResponseMessage because the same
        /// message object is then rewritten as the reply.
        /// </summary>
        public static void Invoke_UpdateRelationSort(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            String dataXml = __Message.ReadAnsiString("dataXml");
            String errMsg;
            // The cast throws InvalidCastException if the object handed in does not implement
            // ISysModuleAssociateConfigService; nothing in this handler catches it.
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).UpdateRelationSort(dataXml, out errMsg);
            // The module, service and method names that tag the response are string literals, so
            // renaming any of them means editing every handler.
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("UpdateRelationSort"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        // Assigned on every path because it is an out parameter; every handler here uses
        // roDefault.
        __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same shape as UpdateRelationSort, with relationshipId as the only input; only the
        /// Boolean and errMsg go back to the client.
        /// </summary>
        public static void Invoke_DeleteRelation(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            String relationshipId = __Message.ReadAnsiString("relationshipId");
            String errMsg;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).DeleteRelation(relationshipId, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("DeleteRelation"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Reads seven ANSI strings by name and hands them to AddRelationship in the same order.
        /// mainPageMode travels here as a string, while GetRelationByMode and GetRelationByOperator
        /// read a parameter of that name as Int32. Each client call must therefore send the type
        /// its own method expects.
        /// </summary>
        public static void Invoke_AddRelationship(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            String mainFunCode = __Message.ReadAnsiString("mainFunCode");
            String relationFunCode = __Message.ReadAnsiString("relationFunCode");
            String relationMode = __Message.ReadAnsiString("relationMode");
            String mainFieldName = __Message.ReadAnsiString("mainFieldName");
            String relationFieldName = __Message.ReadAnsiString("relationFieldName");
            String mainPageMode = __Message.ReadAnsiString("mainPageMode");
            String relationOperator = __Message.ReadAnsiString("relationOperator");
            String errMsg;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).AddRelationship(mainFunCode, relationFunCode, relationMode, mainFieldName, relationFieldName, mainPageMode, relationOperator, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("AddRelationship"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Takes operatorMode and writes three values in order: Result, then dataXml, then errMsg,
        /// after the service has filled both out strings.
        /// </summary>
        public static void Invoke_GetRealtionshipFunName(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            String operatorMode = __Message.ReadAnsiString("operatorMode");
            String dataXml;
            String errMsg;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).GetRealtionshipFunName(operatorMode, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("GetRealtionshipFunName"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// mainFuncCode is read as Int32 here but as an ANSI string in GetRelationshipContent, so
        /// the two calls are not interchangeable on the client side.
        /// </summary>
        public static void Invoke_GetEMSysModuleDetailConfig(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            Int32 mainFuncCode = __Message.ReadInt32("mainFuncCode");
            String dataXml;
            String errMsg;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).GetEMSysModuleDetailConfig(mainFuncCode, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("GetEMSysModuleDetailConfig"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Passes dataViewName through and returns dataXml. The reply also carries errMsg whatever
        /// the Boolean is, so the client reads both fields on success and on failure alike.
        /// </summary>
        public static void Invoke_GetTableSchema(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            String dataViewName = __Message.ReadAnsiString("dataViewName");
            String dataXml;
            String errMsg;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).GetTableSchema(dataViewName, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("GetTableSchema"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Reads mainFuncCode as an ANSI string, unlike GetEMSysModuleDetailConfig, which reads it
        /// as Int32.
        /// </summary>
        public static void Invoke_GetRelationshipContent(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            String mainFuncCode = __Message.ReadAnsiString("mainFuncCode");
            String dataXml;
            String errMsg;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).GetRelationshipContent(mainFuncCode, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("GetRelationshipContent"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Unlike the other handlers, GetMenu fills errMsg before dataXml, and the reply writes
        /// dataXml with WriteUtf8String instead of WriteAnsiString, so a client must read that
        /// field as UTF-8. The ObjectDisposer is sized for one entry and releases what it holds
        /// when the using block ends, after FinalizeMessage has already written the reply.
        /// </summary>
        public static void Invoke_GetMenu(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
using(var __disp__ = new ObjectDisposer(1))
{
            String errMsg;
            String dataXml;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).GetMenu(out errMsg, out dataXml);
            // dataXml is registered only after the service call returns, so nothing is added if
            // GetMenu throws.
            __disp__.Add (dataXml);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("GetMenu"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.WriteUtf8String("dataXml", dataXml);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
}
        }

        /// <summary>
        /// funId and mainPageMode are read as Int32 while relateMode is a string; all three go to
        /// GetRelationByMode in read order.
        /// </summary>
        public static void Invoke_GetRelationByMode(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            Int32 funId = __Message.ReadInt32("funId");
            Int32 mainPageMode = __Message.ReadInt32("mainPageMode");
            String relateMode = __Message.ReadAnsiString("relateMode");
            String dataXml;
            String errMsg;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).GetRelationByMode(funId, mainPageMode, relateMode, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("GetRelationByMode"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// All three inputs are Int32 here, including relateOperator, whereas AddRelationship sends
        /// relationOperator as a string.
        /// </summary>
        public static void Invoke_GetRelationByOperator(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            Int32 mainFunId = __Message.ReadInt32("mainFunId");
            Int32 mainPageMode = __Message.ReadInt32("mainPageMode");
            Int32 relateOperator = __Message.ReadInt32("relateOperator");
            String dataXml;
            String errMsg;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).GetRelationByOperator(mainFunId, mainPageMode, relateOperator, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("GetRelationByOperator"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Reads no input; the request needs only the method name, and the reply carries Result,
        /// dataXml and errMsg.
        /// </summary>
        public static void Invoke_GetRelationAddFunName(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            String dataXml;
            String errMsg;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).GetRelationAddFunName(out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("GetRelationAddFunName"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Reads the master and detail identifiers as two Int32 values and passes them to the
        /// service in that order.
        /// </summary>
        public static void Invoke_GetMultiRefConfig(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            Int32 masterTableGNID = __Message.ReadInt32("masterTableGNID");
            Int32 detailTableGNID = __Message.ReadInt32("detailTableGNID");
            String dataXml;
            String errMsg;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).GetMultiRefConfig(masterTableGNID, detailTableGNID, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("GetMultiRefConfig"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Looks up by an ID sent as an ANSI string rather than an integer, and returns dataXml and
        /// errMsg like the other queries.
        /// </summary>
        public static void Invoke_GetRelationByID(IROService __Instance, IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            String ID = __Message.ReadAnsiString("ID");
            String dataXml;
            String errMsg;
            Boolean __Result = ((ISysModuleAssociateConfigService)__Instance).GetRelationByID(ID, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, ("SysModuleAssociateConfigServer"), ("SysModuleAssociateConfigService"), ("GetRelationByID"));
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.roDefault;
        }
    }
}
