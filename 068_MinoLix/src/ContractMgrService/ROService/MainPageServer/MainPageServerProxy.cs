/*
 * Client proxy for a remote main-page service on the RemObjects SDK: an interface for menu, admin
 * module, logged-in user and post lookups, a proxy class that carries out each one as a
 * request/response exchange, and a factory that returns the proxy as IMainPageService. Each proxy
 * method initializes the shared message, writes at most one string argument, finalizes, and
 * dispatches over the client channel. It then reads the Boolean result followed by the dataXml and
 * errMsg strings, and clears the message. Every request is initialized with the library name
 * NewLibrary, while the interface name the proxy reports is MainPageService.
 */
using System.CodeDom.Compiler;
using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.MainPageServer
{
    /// <summary>
    /// All five operations return their data as one XML string, together with a success flag and
    /// error text.
    /// </summary>
    public interface IMainPageService : IROService
    {
        /// <summary>
        /// GetMenuList and GetAdminModuleList take no input, so their requests carry only the
        /// method identity and no parameters.
        /// </summary>
        bool GetMenuList(out String dataXml, out String errMsg);
        bool GetAdminModuleList(out string  dataXml, out string  errMsg);

        /// <summary>
        /// 获取当前登录用户信息
        /// </summary>
        /// <param name="userCode">CA证书登录此值为用户姓名,其他如账号登录请传""</param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetCurrentLoginUserInfo(String userCode,out String dataXml, out String errMsg);


        /// <summary>
        /// 获取所有在登录用户信息
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetAllLoginUsers(out String dataXml, out String errMsg);
        /// <summary>
        /// 获取用户岗位信息
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetPostInfo(string userID, out String dataXml, out String errMsg);
    }

    /// <summary>
    /// Keeps no fields of its own; every method reuses the inherited __Message, so one instance
    /// handles one call at a time.
    /// </summary>
    public class MainPageService_Proxy : Proxy, IMainPageService, IROService
    {
        public MainPageService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public MainPageService_Proxy(IMessage aMessage, IClientChannel aClientChannel, String aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public MainPageService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public MainPageService_Proxy(IRemoteService aRemoteService, String aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Interface name reported to the base Proxy; the constructors that take
        /// aOverrideInterfaceName hand a different name to the base class instead.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "MainPageService";
        }

        public virtual Boolean GetMenuList(out String dataXml, out String errMsg)
        {
            // The second argument is the library name NewLibrary, and __GetActiveInterfaceName
            // supplies the interface. Together with the method name, both must match what the
            // server registers for the request to reach GetMenuList.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "NewLibrary", this.__GetActiveInterfaceName(), "GetMenuList");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            // The response sits in the same message after Dispatch: Result is read first, then
            // dataXml and errMsg, in the server's output order.
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            // Clearing the message leaves it empty for the next call on this proxy.
            this.__Message.Clear();
            return __result;
        }

        public virtual bool GetAdminModuleList(out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "NewLibrary", this.__GetActiveInterfaceName(), "GetAdminModuleList");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
        /// <summary>
        /// userCode is written even when it is an empty string, so the server always receives the
        /// parameter.
        /// </summary>
        public virtual Boolean GetCurrentLoginUserInfo(String userCode, out String dataXml, out String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "NewLibrary", this.__GetActiveInterfaceName(), "GetCurrentLoginUserInfo");
            this.__Message.WriteAnsiString("userCode", userCode);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Same request shape as GetMenuList: there are no inputs, and the list of logged-in users
        /// comes back as XML in dataXml.
        /// </summary>
        public virtual Boolean GetAllLoginUsers(out String dataXml, out String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "NewLibrary", this.__GetActiveInterfaceName(), "GetAllLoginUsers");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// userID is the only input; the post information comes back as XML, and errMsg is read
        /// regardless of the result.
        /// </summary>
        public virtual Boolean GetPostInfo(String userID, out String dataXml, out String errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "NewLibrary", this.__GetActiveInterfaceName(), "GetPostInfo");
            this.__Message.WriteAnsiString("userID", userID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
    }

    /// <summary>
    /// Factory that returns the proxy typed as IMainPageService, built from either a message and
    /// channel or an IRemoteService.
    /// </summary>
    public class CoMainPageService
    {
        public static IMainPageService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return (new MainPageService_Proxy(aMessage, aClientChannel));
        }

        public static IMainPageService Create(IRemoteService aRemoteService)
        {
            return (new MainPageService_Proxy(aRemoteService));
        }
    }
}
