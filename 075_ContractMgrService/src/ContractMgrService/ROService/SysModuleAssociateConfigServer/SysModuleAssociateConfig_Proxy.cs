/*
 * Client-side proxy that turns each ISysModuleAssociateConfigService call into a RemObjects SDK
 * request to the SysModuleAssociateConfigServer service, plus a small factory that builds it.
 * Every method runs the same steps on the __Message and __ClientChannel held by the base Proxy. It
 * initializes the request with the operation name, writes the inputs in a fixed order, finalizes,
 * dispatches, reads "Result" and the out values, then clears the message. Field names and string
 * encodings must agree with what the server side reads and writes.
 */
using System;
using RemObjects.SDK;
namespace ContractMgrService.ROService.SysModuleAssociateConfigServer
{
    /// <summary>
    /// All operations are virtual, so a subclass can replace a single call while keeping the rest.
    /// </summary>
    public class SysModuleAssociateConfigService_Proxy : RemObjects.SDK.Proxy, ISysModuleAssociateConfigService, RemObjects.SDK.IROService
    {
        /// <summary>
        /// This constructor takes an explicit message and channel. The others take an
        /// IRemoteService instead, and two of them also pass an override interface name to the
        /// base.
        /// </summary>
        public SysModuleAssociateConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) {}
        
        public SysModuleAssociateConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, System.String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {}
        
        public SysModuleAssociateConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) {}
        
        public SysModuleAssociateConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, System.String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {}

        /// <summary>
        /// This is the default interface name, but the requests below send
        /// __GetActiveInterfaceName(), which the base Proxy resolves.
        /// </summary>
        protected override System.String __GetInterfaceName()
        {
            return "SysModuleAssociateConfigService";
        }
        
        public virtual System.Boolean UpdateRelationSort(System.String dataXml, out System.String errMsg)
        {
            // Steps run in a fixed order: initialize, write inputs, finalize, dispatch, then read
            // the reply back from the same message object.
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "UpdateRelationSort");
            // Written as an ANSI string under the name "dataXml"; both the name and the encoding
            // have to match the server's reader.
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // "Result" is read before errMsg, the same order every method in this proxy uses for
            // its reply.
            System.Boolean __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clear resets the shared message for the next call. If Dispatch throws, this line is
            // not reached and the message is left as it was.
            __Message.Clear();
            return __result;
        }

        public virtual System.Boolean DeleteRelation(System.String relationshipId, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "DeleteRelation");
            // The relationship ID travels as a string, not as an integer.
            __Message.WriteAnsiString("relationshipId", relationshipId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual System.Boolean AddRelationship(System.String mainFunCode, System.String relationFunCode, System.String relationMode, System.String mainFieldName, System.String relationFieldName, System.String mainPageMode, System.String relationOperator, out System.String errMsg)
        {
            // Seven ANSI strings follow in exactly this order, and only errMsg comes back besides
            // Result.
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "AddRelationship");
            __Message.WriteAnsiString("mainFunCode", mainFunCode);
            __Message.WriteAnsiString("relationFunCode", relationFunCode);
            __Message.WriteAnsiString("relationMode", relationMode);
            __Message.WriteAnsiString("mainFieldName", mainFieldName);
            __Message.WriteAnsiString("relationFieldName", relationFieldName);
            __Message.WriteAnsiString("mainPageMode", mainPageMode);
            __Message.WriteAnsiString("relationOperator", relationOperator);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Has the same shape as GetTableSchema: one string input, with dataXml and errMsg read
        /// back.
        /// </summary>
        public virtual System.Boolean GetRealtionshipFunName(System.String operatorMode, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRealtionshipFunName");
            __Message.WriteAnsiString("operatorMode", operatorMode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual System.Boolean GetEMSysModuleDetailConfig(System.Int32 mainFuncCode, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetEMSysModuleDetailConfig");
            // mainFuncCode is sent as an Int32 here, while GetRelationshipContent sends a
            // parameter of the same name as a string.
            __Message.WriteInt32("mainFuncCode", mainFuncCode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual System.Boolean GetTableSchema(System.String dataViewName, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetTableSchema");
            // The view name is the only input, and the schema comes back as one ANSI string in
            // dataXml.
            __Message.WriteAnsiString("dataViewName", dataViewName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual System.Boolean GetRelationshipContent(System.String mainFuncCode, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRelationshipContent");
            __Message.WriteAnsiString("mainFuncCode", mainFuncCode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// The out parameters are declared errMsg first, then dataXml, the reverse of every other
        /// method here, so positional callers must follow this order.
        /// </summary>
        public virtual System.Boolean GetMenu(out System.String errMsg, out System.String dataXml)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetMenu");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // dataXml is read as UTF-8 here, while every other string this proxy reads or writes
            // uses ANSI.
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return __result;
        }

        public virtual System.Boolean GetRelationByMode(System.Int32 funId, System.Int32 mainPageMode, System.String relateMode, out System.String dataXml, out System.String errMsg)
        {
            // funId and mainPageMode go out as Int32, and relateMode goes out as a string.
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRelationByMode");
            __Message.WriteInt32("funId", funId);
            __Message.WriteInt32("mainPageMode", mainPageMode);
            __Message.WriteAnsiString("relateMode", relateMode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual System.Boolean GetRelationByOperator(System.Int32 mainFunId, System.Int32 mainPageMode, System.Int32 relateOperator, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRelationByOperator");
            __Message.WriteInt32("mainFunId", mainFunId);
            __Message.WriteInt32("mainPageMode", mainPageMode);
            // Unlike GetRelationByMode, the third input here is an Int32 named relateOperator.
            __Message.WriteInt32("relateOperator", relateOperator);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual System.Boolean GetRelationAddFunName(out System.String dataXml, out System.String errMsg)
        {
            // There are no inputs, so the request carries only the operation header before it is
            // finalized.
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRelationAddFunName");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual System.Boolean GetMultiRefConfig(System.Int32 masterTableGNID, System.Int32 detailTableGNID, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetMultiRefConfig");
            // Both IDs are sent as Int32, master first and then detail.
            __Message.WriteInt32("masterTableGNID", masterTableGNID);
            __Message.WriteInt32("detailTableGNID", detailTableGNID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual System.Boolean GetRelationByID(System.String ID, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRelationByID");
            // The ID is sent as a string under the field name "ID".
            __Message.WriteAnsiString("ID", ID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    }

    /// <summary>
    /// Static factory that returns the proxy typed as the interface. It has no overload for the
    /// override interface name.
    /// </summary>
    public class CoSysModuleAssociateConfigService
    {
        public static ISysModuleAssociateConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new SysModuleAssociateConfigService_Proxy(aMessage, aClientChannel);
        }
        
        /// <summary>
        /// Builds the proxy from an IRemoteService through the matching constructor.
        /// </summary>
        public static ISysModuleAssociateConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new SysModuleAssociateConfigService_Proxy(aRemoteService);
        }
    }
}
