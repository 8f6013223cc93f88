/*
 * Server-side dispatch for the public service. PublicService_Invoker has one static method per
 * operation, and each follows the same steps. It reads the inputs from the request message, casts
 * the instance to IPublicService and calls the operation. It then starts the reply in the same
 * message and writes "Result" followed by any out strings. PublicService_Activator creates the
 * PublicService objects the invokers are handed. Unlike the main page invokers, these headers pass
 * "PublicService" as both the library and the service name.
 */
namespace ContractMgrService.ROService {


    #region Invoker

    /// <summary>
    /// Stateless. Each invoker depends only on its parameters, so the empty constructor has nothing
    /// to set up.
    /// </summary>
    [RemObjects.SDK.Server.InvokerAttribute()]
    public class PublicService_Invoker : RemObjects.SDK.Server.Invoker {
        #region Constructor, Destructor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PublicService_Invoker() {
        }

        #endregion

        #region Method Invokers

        /// <summary>
        /// Reads the GUID input, calls GetSearchCondition, and replies with dataXml and errMsg. A
        /// failed cast to IPublicService throws before any reply is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetSearchCondition(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string GUID = __Message.ReadAnsiString("GUID");
            bool __ret_local;
            string map_dataXml;
            string map_errMsg;
            __ret_local = ((IPublicService)__Instance).GetSearchCondition(GUID, out map_dataXml, out map_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "PublicService", "PublicService", "GetSearchCondition");
            __Message.WriteBoolean("Result", __ret_local);
            __Message.WriteAnsiString("dataXml", map_dataXml);
            __Message.WriteAnsiString("errMsg", map_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoChanges;
        }

        /// <summary>
        /// Reads GUID before searchData, and the call takes them in that order. The reply has no
        /// data field, only Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_SaveSearchCondition(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string GUID = __Message.ReadAnsiString("GUID");
            string searchData = __Message.ReadAnsiString("searchData");
            bool __ret_local;
            string map_errMsg;
            __ret_local = ((IPublicService)__Instance).SaveSearchCondition(GUID, searchData, out map_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "PublicService", "PublicService", "SaveSearchCondition");
            __Message.WriteBoolean("Result", __ret_local);
            __Message.WriteAnsiString("errMsg", map_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoChanges;
        }

        /// <summary>
        /// funId is read as Int32 and userCode as an ANSI string, in that order, before the reply
        /// is started on the same message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetMoreSearchXml(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string userCode = __Message.ReadAnsiString("userCode");
            bool __ret_local;
            string map_dataXml;
            string map_errMsg;
            __ret_local = ((IPublicService)__Instance).GetMoreSearchXml(funId, userCode, out map_dataXml, out map_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "PublicService", "PublicService", "GetMoreSearchXml");
            __Message.WriteBoolean("Result", __ret_local);
            __Message.WriteAnsiString("dataXml", map_dataXml);
            __Message.WriteAnsiString("errMsg", map_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoChanges;
        }

        /// <summary>
        /// language is read before tableName, and TranslateFieldName receives them in that same
        /// order. Swapping the reads would swap the two strings passed to the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_TranslateFieldName(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string language = __Message.ReadAnsiString("language");
            string tableName = __Message.ReadAnsiString("tableName");
            bool __ret_local;
            string map_dataXml;
            string map_errMsg;
            __ret_local = ((IPublicService)__Instance).TranslateFieldName(language, tableName, out map_dataXml, out map_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "PublicService", "PublicService", "TranslateFieldName");
            __Message.WriteBoolean("Result", __ret_local);
            __Message.WriteAnsiString("dataXml", map_dataXml);
            __Message.WriteAnsiString("errMsg", map_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoChanges;
        }

        /// <summary>
        /// The key is read as "guid", unlike "GUID" in the first two invokers, and searchFieldList
        /// is read after it. The reply writes dataXml and errMsg after Result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetGridData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string guid = __Message.ReadAnsiString("guid");
            string searchFieldList = __Message.ReadAnsiString("searchFieldList");
            bool __ret_local;
            string map_dataXml;
            string map_errMsg;
            __ret_local = ((IPublicService)__Instance).GetGridData(guid, searchFieldList, out map_dataXml, out map_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "PublicService", "PublicService", "GetGridData");
            __Message.WriteBoolean("Result", __ret_local);
            __Message.WriteAnsiString("dataXml", map_dataXml);
            __Message.WriteAnsiString("errMsg", map_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoChanges;
        }

        /// <summary>
        /// Takes a single "code" string. The reply holds only Result with no errMsg field, so a
        /// false result reaches the client without any message text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_UpdateRemindFlag(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string code = __Message.ReadAnsiString("code");
            bool __ret_local;
            __ret_local = ((IPublicService)__Instance).UpdateRemindFlag(code);
            // The header is written only after UpdateRemindFlag returns. An exception thrown by
            // the call therefore leaves no reply written by this invoker.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "PublicService", "PublicService", "UpdateRemindFlag");
            __Message.WriteBoolean("Result", __ret_local);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoChanges;
        }

        #endregion
    }

    #endregion

    #region Activator

    /// <summary>
    /// Tagged with ActivatorAttribute for RemObjects. Its only job is to build PublicService
    /// objects.
    /// </summary>
    [RemObjects.SDK.ActivatorAttribute()]
    public class PublicService_Activator : RemObjects.SDK.Server.ServiceActivator {
        #region Constructor, Destructor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PublicService_Activator() {
        }

        #endregion

        #region ROServiceActivator methods

        /// <summary>
        /// Creates a new PublicService on each call and returns it as IROService for the invokers
        /// to cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override RemObjects.SDK.IROService CreateInstance() {
            return new PublicService();
        }

        #endregion
    }

    #endregion
}
