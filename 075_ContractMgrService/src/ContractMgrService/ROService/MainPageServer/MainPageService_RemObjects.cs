/*
 * Server-side dispatch for the main page service. Each static method in MainPageService_Invoker
 * takes an incoming request message and reads any inputs from it. It then calls the matching
 * IMainPageService method on the given instance and writes the reply into that same message
 * object. MainPageService_Activator supplies the instances those invokers receive by constructing
 * MainPageService. Every reply writes the boolean "Result" first and then the out strings, and
 * sets the response options to NoChanges.
 */
namespace ContractMgrService.ROService.MainPageServer {


    #region Invoker

    /// <summary>
    /// Holds no state. Every invoker is static and works only on the arguments passed in.
    /// </summary>
    [RemObjects.SDK.Server.InvokerAttribute()]
    public class MainPageService_Invoker : RemObjects.SDK.Server.Invoker {
        #region Constructor, Destructor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MainPageService_Invoker() {
        }

        #endregion

        #region Method Invokers

        /// <summary>
        /// GetMenuList takes no inputs, so nothing is read before the call. If __Instance does not
        /// implement IMainPageService, the cast throws InvalidCastException before any reply is
        /// written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetMenuList(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            bool __ret_local;
            string map_dataXml;
            string map_errMsg;
            __ret_local = ((IMainPageService)__Instance).GetMenuList(out map_dataXml, out map_errMsg);
            // The reply is started on the same message only after the service call has returned.
            // The header names the library "NewLibrary", the service "MainPageService" and this
            // method.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "MainPageService", "GetMenuList");
            __Message.WriteBoolean("Result", __ret_local);
            __Message.WriteAnsiString("dataXml", map_dataXml);
            __Message.WriteAnsiString("errMsg", map_errMsg);
            __Message.FinalizeMessage();
            // Out parameter that has to be set before returning. NoChanges is the value on the
            // only path through the method.
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoChanges;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetAdminModuleList(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            bool __ret_local;
            string map_dataXml;
            string map_errMsg;
            __ret_local = ((IMainPageService)__Instance).GetAdminModuleList(out map_dataXml, out map_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "MainPageService", "GetAdminModuleList");
            __Message.WriteBoolean("Result", __ret_local);
            __Message.WriteAnsiString("dataXml", map_dataXml);
            __Message.WriteAnsiString("errMsg", map_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoChanges;
        }

        /// <summary>
        /// Reads userCode from the request first, before InitializeResponseMessage starts the reply
        /// in the same __Message object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetCurrentLoginUserInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string userCode = __Message.ReadAnsiString("userCode");
            bool __ret_local;
            string map_dataXml;
            string map_errMsg;
            __ret_local = ((IMainPageService)__Instance).GetCurrentLoginUserInfo(userCode, out map_dataXml, out map_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "MainPageService", "GetCurrentLoginUserInfo");
            __Message.WriteBoolean("Result", __ret_local);
            __Message.WriteAnsiString("dataXml", map_dataXml);
            __Message.WriteAnsiString("errMsg", map_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoChanges;
        }

        /// <summary>
        /// Same shape as GetMenuList: no inputs, and the reply holds Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetAllLoginUsers(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            bool __ret_local;
            string map_dataXml;
            string map_errMsg;
            __ret_local = ((IMainPageService)__Instance).GetAllLoginUsers(out map_dataXml, out map_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "MainPageService", "GetAllLoginUsers");
            __Message.WriteBoolean("Result", __ret_local);
            __Message.WriteAnsiString("dataXml", map_dataXml);
            __Message.WriteAnsiString("errMsg", map_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoChanges;
        }

        /// <summary>
        /// The input is read under the wire name "userID" and passed unchanged as the single
        /// argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetPostInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string userID = __Message.ReadAnsiString("userID");
            bool __ret_local;
            string map_dataXml;
            string map_errMsg;
            __ret_local = ((IMainPageService)__Instance).GetPostInfo(userID, out map_dataXml, out map_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "MainPageService", "GetPostInfo");
            __Message.WriteBoolean("Result", __ret_local);
            __Message.WriteAnsiString("dataXml", map_dataXml);
            __Message.WriteAnsiString("errMsg", map_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.NoChanges;
        }

        #endregion
    }

    #endregion

    #region Activator

    /// <summary>
    /// Tagged with ActivatorAttribute for RemObjects. It holds no state and only builds service
    /// objects.
    /// </summary>
    [RemObjects.SDK.ActivatorAttribute()]
    public class MainPageService_Activator : RemObjects.SDK.Server.ServiceActivator {
        #region Constructor, Destructor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MainPageService_Activator() {
        }

        #endregion

        #region ROServiceActivator methods

        /// <summary>
        /// Returns a new MainPageService on each call. The object is typed as IROService here, and
        /// the invokers cast it to IMainPageService.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override RemObjects.SDK.IROService CreateInstance() {
            return new MainPageService();
        }

        #endregion
    }

    #endregion
}
