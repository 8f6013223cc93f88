/*
 * Client-side proxy that turns each MainPageService call into a remote request and unpacks the
 * reply. Every method runs the same fixed sequence on the shared __Message. It initializes a
 * request naming the library "NewLibrary", the active interface and the method, then writes any
 * inputs and finalizes the message. It then dispatches over __ClientChannel, reads Result, dataXml
 * and errMsg, and clears the message for the next call. CoMainPageService offers static factories
 * that return the proxy typed as IMainPageService.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.MainPageServer
{
    public class MainPageService_Proxy : RemObjects.SDK.Proxy, IMainPageService
    {
        public MainPageService_Proxy(IMessage aMessage, IClientChannel aClientChannel) :
            base(aMessage, aClientChannel)
        { }

        public MainPageService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) :
            base(aMessage, aClientChannel, aOverrideInterfaceName)
        { }

        public MainPageService_Proxy(IRemoteService aRemoteService) :
            base(aRemoteService)
        { }

        public MainPageService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) :
            base(aRemoteService, aOverrideInterfaceName)
        { }

        /// <summary>
        /// Default interface name sent with requests. The constructors that take
        /// aOverrideInterfaceName give the base class another name to use instead.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "MainPageService";
        }

        public virtual bool GetMenuList(out string dataXml, out string errMsg)
        {
            // No parameters are written, so the request carries only the library, interface and
            // method names.
            __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "GetMenuList");           
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            // The reads come after Dispatch has filled __Message with the reply. The names Result,
            // dataXml and errMsg must match the ones the server writes.
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");

            // Empties the message object shared by all calls on this proxy so the next request
            // starts clean.
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// 获取管理模块列表
        /// </summary>
        public virtual bool GetAdminModuleList(out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "GetAdminModuleList");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __result;
        }

        public virtual bool GetCurrentLoginUserInfo(string userCode, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "GetCurrentLoginUserInfo");
            // The input goes out under the field name userCode, which the receiving side must read
            // by that same name.
            __Message.WriteAnsiString("userCode", userCode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __result;
        }

        public virtual bool GetAllLoginUsers(out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "GetAllLoginUsers");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __result;
        }

        public virtual bool GetPostInfo(string userID, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary", __GetActiveInterfaceName(), "GetPostInfo");
            __Message.WriteAnsiString("userID", userID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __result;
        }
    }


	/// <summary>
	/// Static factories that return the proxy as IMainPageService. They cover the two constructors
	/// that take no override interface name.
	/// </summary>
	public class CoMainPageService
	{
		public static IMainPageService Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			return new MainPageService_Proxy(aMessage, aClientChannel);
		}

		public static IMainPageService Create(IRemoteService aRemoteService)
		{
			return new MainPageService_Proxy(aRemoteService);
		}
	}
}
