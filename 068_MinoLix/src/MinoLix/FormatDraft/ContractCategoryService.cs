/*
 * Client-side calls to a remote draft and contract-template service over the RemObjects SDK.
 * ContractCategoryService_Proxy turns each interface method into one request cycle: set the
 * operation name, write the inputs, finalize, dispatch through the client channel, read a Boolean
 * "Result" and the out values, then clear the message. Every call reuses the one message and
 * channel the proxy was built with, so calls on one instance have to run one after another.
 * CoContractCategoryService only builds proxies and returns them typed as
 * IContractCategoryService.
 */
namespace MinoLix.FormatDraft {
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using RemObjects.SDK;
    using RemObjects.SDK.Types;
    
    
    /// <summary>
    /// Declares no fields of its own; the message, channel and interface name it uses are set on
    /// the base Proxy by the chosen constructor. Each method is virtual, so a subclass can replace
    /// one call and keep the rest.
    /// </summary>
    public class ContractCategoryService_Proxy : RemObjects.SDK.Proxy, IContractCategoryService, RemObjects.SDK.IROService {
        
        /// <summary>
        /// Binds the proxy to a given message and client channel; every later call writes into and
        /// dispatches through exactly these two objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContractCategoryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }
        
        /// <summary>
        /// Also passes an interface name to the base class; the request methods take the interface
        /// name from __GetActiveInterfaceName, not from a literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContractCategoryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }
        
        /// <summary>
        /// Hands the base class an IRemoteService instead of a message and channel directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContractCategoryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContractCategoryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }
        
        /// <summary>
        /// The request methods below do not call this; they ask __GetActiveInterfaceName, so a name
        /// given to a constructor can take the place of this default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName() {
            return "ContractCategoryService";
        }

        /// <summary>
        /// Sends no arguments, only the operation name. errMsg is read before dataXml, following
        /// the order the out parameters are declared; dataXml is read as UTF-8 and errMsg as ANSI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetContractCategory(out System.String errMsg, out System.String dataXml) {
            // The service name argument is the literal "FormatDraftService" in every method of
            // this class, while the interface name comes from __GetActiveInterfaceName.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetContractCategory");
            // FinalizeMessage must come after the last Write and before Dispatch; with no
            // arguments here it directly follows initialization.
            this.__Message.FinalizeMessage();
            // After Dispatch returns, the reply is read from this same message object, so the call
            // is synchronous from the caller's side.
            this.__ClientChannel.Dispatch(this.__Message);
            // Result is read before any out value and becomes the return value; the out values
            // below are read whether it is true or false.
            System.Boolean result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            dataXml = this.__Message.ReadUtf8String("dataXml");
            // Clear resets the shared message for the next call. It runs only if dispatch and
            // every read succeed; an exception from any of them leaves the method before this
            // line.
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// id goes out as ANSI and template as UTF-8; each field's write method has to match the
        /// encoding the server reads it with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean UpdateDraftTemplate(System.String id, System.String template, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "UpdateDraftTemplate");
            this.__Message.WriteAnsiString("id", id);
            this.__Message.WriteUtf8String("template", template);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// Same shape as UpdateDraftTemplate: id in ANSI, varList in UTF-8, and only errMsg comes
        /// back besides the Boolean.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean UpdateDraftVarList(System.String id, System.String varList, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "UpdateDraftVarList");
            this.__Message.WriteAnsiString("id", id);
            this.__Message.WriteUtf8String("varList", varList);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// Here dataXml is declared first, so it is read before errMsg, the reverse of
        /// GetContractCategory; dataXml is UTF-8, errMsg ANSI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetDraftTemplate(System.String id, out System.String dataXml, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetDraftTemplate");
            this.__Message.WriteAnsiString("id", id);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadUtf8String("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// The field names passed to the reads here are "DataXml" and "ErrMsg" with capitals,
        /// unlike the lower-case names in the sibling methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetDraftVarList(System.String id, out System.String DataXml, out System.String ErrMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetDraftVarList");
            this.__Message.WriteAnsiString("id", id);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            DataXml = this.__Message.ReadUtf8String("DataXml");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// Same pattern as GetDraftTemplate, keyed by draftID, returning dataXml in UTF-8 and
        /// errMsg in ANSI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetHTDraftView(System.String draftID, out System.String dataXml, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetHTDraftView");
            this.__Message.WriteAnsiString("draftID", draftID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadUtf8String("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// Writes draftContractId, GNID and OpeatorType in that order and gets back a Binary plus
        /// errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean createDraftDocument(System.String draftContractId, System.Int32 GNID, System.String OpeatorType, out RemObjects.SDK.Types.Binary docByte, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "createDraftDocument");
            this.__Message.WriteAnsiString("draftContractId", draftContractId);
            this.__Message.WriteInt32("GNID", GNID);
            this.__Message.WriteAnsiString("OpeatorType", OpeatorType);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            // The generic Read is given the target type and the default streaming format, and its
            // object result is cast to Binary; a null from Read passes through the cast and leaves
            // docByte null.
            docByte = ((RemObjects.SDK.Types.Binary)(this.__Message.Read("docByte", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default)));
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// Same inputs as createDraftDocument under the operation name "CreateDraftPDF"; the binary
        /// comes back in the field "PdfByte".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean CreateDraftPDF(System.String draftContractId, System.Int32 GNID, System.String OpeatorType, out RemObjects.SDK.Types.Binary PdfByte, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "CreateDraftPDF");
            this.__Message.WriteAnsiString("draftContractId", draftContractId);
            this.__Message.WriteInt32("GNID", GNID);
            this.__Message.WriteAnsiString("OpeatorType", OpeatorType);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            PdfByte = ((RemObjects.SDK.Types.Binary)(this.__Message.Read("PdfByte", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default)));
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Unlike the draft methods above, dataXml is read as ANSI; every string read from here to
        /// the end of the class is ANSI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetSysModuleList(out System.String dataXml, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetSysModuleList");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// Parameterless like GetSysModuleList and differs from it only in the operation name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetSysMenuList(out System.String dataXml, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetSysMenuList");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// GNID goes out as a 32-bit integer; any Int32, zero or negative included, is sent without
        /// a check on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetSysModuleListByGNID(System.Int32 GNID, out System.String dataXml, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetSysModuleListByGNID");
            this.__Message.WriteInt32("GNID", GNID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// Same request shape as GetSysModuleListByGNID: one Int32 in, dataXml and errMsg back as
        /// ANSI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetSysModuleDetailConfig(System.Int32 GNID, out System.String dataXml, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetSysModuleDetailConfig");
            this.__Message.WriteInt32("GNID", GNID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// Three out values follow Result, read in the order dataXml, tableName, errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetAppointTableDSByGNID(System.Int32 GNID, System.String SearchField, System.Object SearchValue, out System.String dataXml, out System.String tableName, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetAppointTableDSByGNID");
            this.__Message.WriteInt32("GNID", GNID);
            this.__Message.WriteAnsiString("SearchField", SearchField);
            // SearchValue is typed object, so it is written with WriteVariant; which kinds of
            // values it can carry depends on the variant format, not on this signature.
            this.__Message.WriteVariant("SearchValue", SearchValue);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            tableName = this.__Message.ReadAnsiString("tableName");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// The table name is sent as ANSI and the answer comes back as dataXml text rather than an
        /// integer out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetTableGNIDByTabName(System.String tableName, out System.String dataXml, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetTableGNIDByTabName");
            this.__Message.WriteAnsiString("tableName", tableName);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// EMGNID as Int32, keyFieldValue as a variant, then operState and userId as ANSI; the
        /// reply holds two separate record-set strings plus errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetDataRecordByFunIdAndKeyVal(System.Int32 EMGNID, System.Object keyFieldValue, System.String operState, System.String userId, out System.String masterRecordSetXML, out System.String detailRecordSetXML, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetDataRecordByFunIdAndKeyVal");
            this.__Message.WriteInt32("EMGNID", EMGNID);
            this.__Message.WriteVariant("keyFieldValue", keyFieldValue);
            this.__Message.WriteAnsiString("operState", operState);
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            masterRecordSetXML = this.__Message.ReadAnsiString("masterRecordSetXML");
            detailRecordSetXML = this.__Message.ReadAnsiString("detailRecordSetXML");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// FunKeyVal is written first as a variant and GNID second, the reverse of the other
        /// methods here where GNID leads the inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetEMFromatTemplateVariablePacket(System.Object FunKeyVal, System.Int32 GNID, out System.String dataXml, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetEMFromatTemplateVariablePacket");
            this.__Message.WriteVariant("FunKeyVal", FunKeyVal);
            this.__Message.WriteInt32("GNID", GNID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// Six inputs, all ANSI strings except GNID; only errMsg comes back alongside the Boolean.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean SaveTemplateDocument(System.String SourceKeyVal, System.Int32 GNID, System.String SaveField, System.String SaveNameField, System.String SaveNameRule, System.String FilePostfix, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "SaveTemplateDocument");
            this.__Message.WriteAnsiString("SourceKeyVal", SourceKeyVal);
            this.__Message.WriteInt32("GNID", GNID);
            this.__Message.WriteAnsiString("SaveField", SaveField);
            this.__Message.WriteAnsiString("SaveNameField", SaveNameField);
            this.__Message.WriteAnsiString("SaveNameRule", SaveNameRule);
            this.__Message.WriteAnsiString("FilePostfix", FilePostfix);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// No inputs; dataXml and errMsg come back as ANSI strings through the same request cycle
        /// as GetSysModuleList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Boolean GetCompanyInfor(out System.String dataXml, out System.String errMsg) {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FormatDraftService", this.__GetActiveInterfaceName(), "GetCompanyInfor");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            System.Boolean result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
    }
    
    /// <summary>
    /// Both static Create overloads return the proxy typed as IContractCategoryService, so callers
    /// depend only on the interface; the instance constructor does nothing.
    /// </summary>
    public class CoContractCategoryService {
        
        /// <summary>
        /// Builds a new proxy on each call, bound to the message and channel the caller supplies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MinoLix.FormatDraft.IContractCategoryService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            return new MinoLix.FormatDraft.ContractCategoryService_Proxy(aMessage, aClientChannel);
        }
        
        /// <summary>
        /// No Create overload takes an interface name, so the constructors that accept one are
        /// reached only by building ContractCategoryService_Proxy directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MinoLix.FormatDraft.IContractCategoryService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            return new MinoLix.FormatDraft.ContractCategoryService_Proxy(aRemoteService);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CoContractCategoryService() {
        }
    }
}
