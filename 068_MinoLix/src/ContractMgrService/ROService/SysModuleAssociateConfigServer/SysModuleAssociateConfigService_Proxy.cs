/*
 * Client-side proxy that turns each ISysModuleAssociateConfigService call into a synchronous
 * RemObjects SDK request. Every method uses the message and channel held by the Proxy base class,
 * following one sequence. It initializes the request with a service name, the active interface
 * name and the method name, writes the inputs by name, finalizes and dispatches over the channel.
 * It then reads the Result boolean followed by the out values and clears the message. Because a
 * single message object is reused, each call finishes reading before clearing it, and calls on the
 * same proxy instance share that object.
 */
namespace ContractMgrService.ROService.SysModuleAssociateConfigServer
{
    using System;
    using RemObjects.SDK;
    using RemObjects.SDK.Types;

    /// <summary>
    ///   Backbone for the SysModuleAssociateConfigService Service. Implements all the methods that the RemObjects SDK needs to call the server
    /// </summary>
    public class SysModuleAssociateConfigService_Proxy : Proxy, ISysModuleAssociateConfigService, IROService
    {
        /// <summary>
        /// Binds the proxy to a caller-supplied message and channel, which the methods below reach
        /// as __Message and __ClientChannel.
        /// </summary>
        public SysModuleAssociateConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
                : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The overloads taking aOverrideInterfaceName pass it on to the base class along with
        /// their other arguments.
        /// </summary>
        public SysModuleAssociateConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, String aOverrideInterfaceName)
                : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Builds the proxy from an IRemoteService, which supplies the message and channel instead
        /// of the caller.
        /// </summary>
        public SysModuleAssociateConfigService_Proxy(IRemoteService aRemoteService)
                : base(aRemoteService)
        {
        }

        public SysModuleAssociateConfigService_Proxy(IRemoteService aRemoteService, String aOverrideInterfaceName)
                : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Fixed interface name of this proxy. The request calls below pass the different string
        /// SysModuleAssociateConfigServer as their first name argument and take the interface slot
        /// from __GetActiveInterfaceName.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "SysModuleAssociateConfigService";
        }

        /// <summary>
        /// Sends dataXml as an ANSI string and returns the server's Result flag, with its error
        /// text in errMsg.
        /// </summary>
        public virtual bool UpdateRelationSort(System.String dataXml, out String errMsg)
        {
            // Starts a request naming the service, the active interface and this method; every
            // method below opens the same way.
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "UpdateRelationSort");
            __Message.WriteAnsiString("dataXml", dataXml);
            // The message is finalized before Dispatch, and the response is then read back from
            // the same message object.
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // The Result flag is read first, then each out value in the order of the method's out
            // parameters.
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing resets the shared message so the next call starts from an empty request;
            // the values needed are already held in the local and the out parameter.
            __Message.Clear();
            return lcResult_;
        }

        /// <summary>
        /// Sends relationshipId with the same sequence; both the return value and errMsg come from
        /// the response.
        /// </summary>
        public virtual bool DeleteRelation(System.String relationshipId, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "DeleteRelation");
            __Message.WriteAnsiString("relationshipId", relationshipId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return lcResult_;
        }

        /// <summary>
        /// Writes all seven inputs as ANSI strings, in signature order, each under its own
        /// parameter name.
        /// </summary>
        public virtual bool AddRelationship(System.String mainFunCode, System.String relationFunCode, System.String relationMode, System.String mainFieldName, System.String relationFieldName, System.String mainPageMode, System.String relationOperator, out String errMsg)
        {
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
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return lcResult_;
        }

        /// <summary>
        /// Sends operatorMode and reads dataXml, then errMsg, after the Result flag.
        /// </summary>
        public virtual bool GetRealtionshipFunName(System.String operatorMode, out String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRealtionshipFunName");
            __Message.WriteAnsiString("operatorMode", operatorMode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return lcResult_;
        }

        /// <summary>
        /// mainFuncCode travels as an Int32 here, whereas GetRelationshipContent sends a parameter
        /// of the same name as an ANSI string.
        /// </summary>
        public virtual bool GetEMSysModuleDetailConfig(System.Int32 mainFuncCode, out String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetEMSysModuleDetailConfig");
            __Message.WriteInt32("mainFuncCode", mainFuncCode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return lcResult_;
        }

        /// <summary>
        /// Sends dataViewName; the reply comes back as an ANSI string in dataXml.
        /// </summary>
        public virtual bool GetTableSchema(System.String dataViewName, out String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetTableSchema");
            __Message.WriteAnsiString("dataViewName", dataViewName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return lcResult_;
        }

        /// <summary>
        /// Same shape as GetTableSchema, keyed by mainFuncCode written as a string.
        /// </summary>
        public virtual bool GetRelationshipContent(System.String mainFuncCode, out String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRelationshipContent");
            __Message.WriteAnsiString("mainFuncCode", mainFuncCode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return lcResult_;
        }

        /// <summary>
        /// Takes no inputs. It reads errMsg before dataXml, matching its out-parameter order, and
        /// reads dataXml as UTF-8 where the other methods use ANSI.
        /// </summary>
        public virtual bool GetMenu(out String errMsg, out String dataXml)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetMenu");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            dataXml = __Message.ReadUtf8String("dataXml");
            __Message.Clear();
            return lcResult_;
        }

        /// <summary>
        /// Mixes two Int32 inputs with an ANSI relateMode, while GetRelationByOperator below sends
        /// all three of its inputs as Int32.
        /// </summary>
        public virtual bool GetRelationByMode(System.Int32 funId, System.Int32 mainPageMode, System.String relateMode, out String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRelationByMode");
            __Message.WriteInt32("funId", funId);
            __Message.WriteInt32("mainPageMode", mainPageMode);
            __Message.WriteAnsiString("relateMode", relateMode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return lcResult_;
        }

        public virtual bool GetRelationByOperator(System.Int32 mainFunId, System.Int32 mainPageMode, System.Int32 relateOperator, out String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRelationByOperator");
            __Message.WriteInt32("mainFunId", mainFunId);
            __Message.WriteInt32("mainPageMode", mainPageMode);
            __Message.WriteInt32("relateOperator", relateOperator);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return lcResult_;
        }

        /// <summary>
        /// No inputs are written, so only the method name identifies the request.
        /// </summary>
        public virtual bool GetRelationAddFunName(out String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRelationAddFunName");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return lcResult_;
        }

        /// <summary>
        /// Sends two Int32 table identifiers and reads dataXml and errMsg.
        /// </summary>
        public virtual bool GetMultiRefConfig(System.Int32 masterTableGNID, System.Int32 detailTableGNID, out String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetMultiRefConfig");
            __Message.WriteInt32("masterTableGNID", masterTableGNID);
            __Message.WriteInt32("detailTableGNID", detailTableGNID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return lcResult_;
        }

        /// <summary>
        /// Looks up one relation by an ID sent as an ANSI string.
        /// </summary>
        public virtual bool GetRelationByID(System.String ID, out String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "SysModuleAssociateConfigServer", __GetActiveInterfaceName(), "GetRelationByID");
            __Message.WriteAnsiString("ID", ID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean lcResult_ = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return lcResult_;
        }
    }
}
