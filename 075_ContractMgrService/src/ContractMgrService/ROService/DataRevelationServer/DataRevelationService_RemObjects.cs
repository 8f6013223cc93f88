/*
 * Client-side calls to a remote grid and relation data service, made through RemObjects SDK. Each
 * interface method packs its arguments into the proxy's __Message object and sends it through
 * __ClientChannel. It then unpacks the reply into a boolean result plus out strings and counts.
 * Every call keeps one fixed order: InitializeRequestMessage, the writes, FinalizeMessage,
 * Dispatch, the reads, then Clear. CoGridAndRelationDataService builds the proxy and returns it
 * only as IGridAndRelationDataService, so callers never name the proxy type.
 */
namespace ContractMgrService.ROService.DataRevelationServer {


    #region GridAndRelationDataService Proxy

    /// <summary>
    /// The base RemObjects.SDK.Proxy supplies __Message and __ClientChannel. This class adds only
    /// the default interface name and one typed wrapper per operation. Every wrapper is virtual, so
    /// a subclass can replace a single call.
    /// </summary>
    public class GridAndRelationDataService_Proxy : RemObjects.SDK.Proxy, IGridAndRelationDataService, RemObjects.SDK.IROService {
        #region Constructor, Destructor

        /// <summary>
        /// Uses the given message and channel directly. The interface name sent with each request
        /// then comes from __GetInterfaceName below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GridAndRelationDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }

        /// <summary>
        /// Like the first constructor, but the base Proxy also receives aOverrideInterfaceName to
        /// use in place of the default name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GridAndRelationDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, System.String aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }

        /// <summary>
        /// Gets its message and channel settings through an IRemoteService rather than taking them
        /// as separate arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GridAndRelationDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }

        /// <summary>
        /// IRemoteService form, plus an interface name that replaces the default one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GridAndRelationDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, System.String aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }

        #endregion

        #region Proxy methods

        /// <summary>
        /// Default interface name. Each request passes this same literal as its service name, while
        /// the interface argument goes through __GetActiveInterfaceName(), which is where an
        /// override name takes effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override System.String __GetInterfaceName() {
            return "GridAndRelationDataService";
        }

        #endregion

        #region IGridAndRelationDataService Members

        /// <summary>
        /// Writes userCode and then funCode, and reads Result, dataXml and errMsg from the reply.
        /// If Dispatch or a read throws, the exception reaches the caller and the out parameters
        /// are not returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetSearchFieldList(string userCode, int funCode, out string dataXml, out string errMsg) {
            // Must come first, because it names the service, the interface and the method
            // "GetSearchFieldList" that the request is routed by. Changing any of these strings
            // changes which remote operation is called.
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetSearchFieldList");
            __Message.WriteAnsiString("userCode", userCode);
            __Message.WriteInt32("funCode", funCode);
            // FinalizeMessage closes the request after the last write. Once Dispatch returns, the
            // reply is read from the same __Message object, which is why the reads below use it.
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Empties the message after the last read, so the next call on this proxy starts from
            // an empty message.
            __Message.Clear();
            return __ret_local;
        }

        /// <summary>
        /// Paged request keyed by a GUID string and currentPage. Before dataXml and errMsg, the
        /// reply carries pageCount and keyFieldName, read in that order. Changing a name, type or
        /// order here changes the message the server receives or is expected to send.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetGridData(string GUID, int currentPage, out int pageCount, out string keyFieldName, out string dataXml, out string errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetGridData");
            __Message.WriteAnsiString("GUID", GUID);
            __Message.WriteInt32("currentPage", currentPage);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            pageCount = __Message.ReadInt32("pageCount");
            keyFieldName = __Message.ReadAnsiString("keyFieldName");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __ret_local;
        }

        /// <summary>
        /// Same request shape as GetGridData, but sent to "GetDataWithDataCount". The reply has one
        /// extra Int32, dataCount, read between pageCount and keyFieldName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetDataWithDataCount(string GUID, int currentPage, out int pageCount, out int dataCount, out string keyFieldName, out string dataXml, out string errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetDataWithDataCount");
            __Message.WriteAnsiString("GUID", GUID);
            __Message.WriteInt32("currentPage", currentPage);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            pageCount = __Message.ReadInt32("pageCount");
            dataCount = __Message.ReadInt32("dataCount");
            keyFieldName = __Message.ReadAnsiString("keyFieldName");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __ret_local;
        }

        /// <summary>
        /// Widest request in the proxy. Seven inputs go out in the order funCode, iPage, userCode,
        /// language, execMode, oper, obj, with the two ints written as Int32 and the rest as ANSI
        /// strings. The reply holds only dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetRelatingFunctionList(int funCode, int iPage, string userCode, string language, string execMode, string oper, string obj, out string dataXml, out string errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetRelatingFunctionList");
            __Message.WriteInt32("funCode", funCode);
            __Message.WriteInt32("iPage", iPage);
            __Message.WriteAnsiString("userCode", userCode);
            __Message.WriteAnsiString("language", language);
            __Message.WriteAnsiString("execMode", execMode);
            __Message.WriteAnsiString("oper", oper);
            __Message.WriteAnsiString("obj", obj);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __ret_local;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetCurrentFuntionXml(int funCode, out string dataXml, out string errMsg) {
            // The method literal "GetCurrentFuntionXml" is what goes over the wire. It must keep
            // exactly this spelling to reach the matching remote operation.
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetCurrentFuntionXml");
            __Message.WriteInt32("funCode", funCode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __ret_local;
        }

        /// <summary>
        /// The XML comes back under the field name "detailRelationDataXml", not "dataXml". The read
        /// on the next lines uses that same name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetDetailRelationFunData(int funCode, string userCode, string language, out string detailRelationDataXml, out string errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetDetailRelationFunData");
            __Message.WriteInt32("funCode", funCode);
            __Message.WriteAnsiString("userCode", userCode);
            __Message.WriteAnsiString("language", language);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            detailRelationDataXml = __Message.ReadAnsiString("detailRelationDataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __ret_local;
        }

        /// <summary>
        /// Three string inputs. The single data result comes back as "outFieldItem" ahead of
        /// errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetGridOperationFiledNameList(string formName, string dataSetName, string userCode, out string outFieldItem, out string errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetGridOperationFiledNameList");
            __Message.WriteAnsiString("formName", formName);
            __Message.WriteAnsiString("dataSetName", dataSetName);
            __Message.WriteAnsiString("userCode", userCode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            outFieldItem = __Message.ReadAnsiString("outFieldItem");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __ret_local;
        }

        /// <summary>
        /// Sends tableName before language. The caption data comes back under "captionXml".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetGridFieldCaption(string tableName, string language, out string captionXml, out string errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetGridFieldCaption");
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("language", language);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            captionXml = __Message.ReadAnsiString("captionXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __ret_local;
        }

        /// <summary>
        /// funId is written first as Int32, followed by tableName and parentValue as strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetSearchTreeData(int funId, string tableName, string parentValue, out string dataXml, out string errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetSearchTreeData");
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("parentValue", parentValue);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __ret_local;
        }

        /// <summary>
        /// Sends an XmlConfig string and a TopCount Int32. The reply carries keyFieldName, dataXml
        /// and errMsg. GetTopDataByGUID below has the same shape, but its first input is a GUID and
        /// its key field comes back as "strKeyFieldName".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTopData(string XmlConfig, int TopCount, out string keyFieldName, out string dataXml, out string errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetTopData");
            __Message.WriteAnsiString("XmlConfig", XmlConfig);
            __Message.WriteInt32("TopCount", TopCount);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            keyFieldName = __Message.ReadAnsiString("keyFieldName");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __ret_local;
        }

        /// <summary>
        /// Sends only GUID. Reads dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetCollectData(string GUID, out string dataXml, out string errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetCollectData");
            __Message.WriteAnsiString("GUID", GUID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __ret_local;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTopDataByGUID(string strGUID, int TopCount, out string strKeyFieldName, out string dataXml, out string errMsg) {
            // Wire names here are "strGUID" and "strKeyFieldName", so they differ from the "GUID"
            // and "keyFieldName" used by the other GUID-based calls.
            __Message.InitializeRequestMessage(__ClientChannel, "GridAndRelationDataService", __GetActiveInterfaceName(), "GetTopDataByGUID");
            __Message.WriteAnsiString("strGUID", strGUID);
            __Message.WriteInt32("TopCount", TopCount);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __ret_local;
            __ret_local = __Message.ReadBoolean("Result");
            strKeyFieldName = __Message.ReadAnsiString("strKeyFieldName");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __ret_local;
        }

        #endregion
    }

    #endregion

    #region GridAndRelationDataService CoClass

    /// <summary>
    /// Static factory that returns the proxy typed as the interface. It reaches only the two
    /// constructors without an interface-name override.
    /// </summary>
    public class CoGridAndRelationDataService {
        #region Static Create methods

        /// <summary>
        /// Returns a new proxy over the given message and channel on every call; no instance is
        /// shared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IGridAndRelationDataService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            return new GridAndRelationDataService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Returns a new proxy built from the IRemoteService on every call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IGridAndRelationDataService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            return new GridAndRelationDataService_Proxy(aRemoteService);
        }

        #endregion
    }

    #endregion
}
