/*
 * Passes main-page requests to two remote services, MainPageSer() and UserInfoSer(), calling the
 * accessor afresh in each method. These requests cover admin modules, logged-in users, menus,
 * posts, and per-user settings and permissions. Neither the bool methods nor the void Load methods
 * keep any state of their own.
 */
namespace MinoLix.MainPage
{

    public class EMMainPageService : AccessROServer
    {
        /// <summary>
        /// The bool return and out values come straight from ContractMgrService.ROService.MainPageServer.IMainPageService with no extra handling.
        /// </summary>
        public bool GetAdminModuleList(out string DataXml, out string errMsg)
        {
            ContractMgrService.ROService.MainPageServer.IMainPageService adminModuleSer = MainPageSer();
            // DataXml and errMsg are assigned by the service call, which meets C#'s rule that out
            // parameters are set before the method returns.
            return adminModuleSer.GetAdminModuleList(out DataXml, out errMsg);
        }

        public bool GetAllLoginUsers(out string DataXml, out string errMsg)
        {
            ContractMgrService.ROService.MainPageServer.IMainPageService adminModuleSer = MainPageSer();
            return adminModuleSer.GetAllLoginUsers(out  DataXml, out  errMsg);
        }

        /// <summary>
        /// userID is passed straight to the service, and no check is made here for null or empty
        /// values.
        /// </summary>
        public bool GetCurrentLoginUserInfo(string userID, out string DataXml, out string errMsg)
        {
            ContractMgrService.ROService.MainPageServer.IMainPageService adminModuleSer = MainPageSer();
            return adminModuleSer.GetCurrentLoginUserInfo(userID, out  DataXml, out  errMsg);
        }

        public bool GetMenuList(out string DataXml, out string errMsg)
        {
            ContractMgrService.ROService.MainPageServer.IMainPageService adminModuleSer = MainPageSer();
            return adminModuleSer.GetMenuList(out  DataXml, out  errMsg);
        }

        public bool GetPostInfo(string userID, out string DataXml, out string errMsg)
        {
            ContractMgrService.ROService.MainPageServer.IMainPageService adminModuleSer = MainPageSer();
            return adminModuleSer.GetPostInfo(userID, out  DataXml, out  errMsg);
        }

        /// <summary>
        /// The Load methods return nothing, so callers learn about failure only through strErrMsg
        /// as set by MinoLix.ContractManager.IUserInfoService.
        /// </summary>
        public void Load(string userid, out string strDataXml, out string strErrMsg)
        {
            // The local variable shares its name with the accessor method, so the method has to be
            // reached through this; without it the name would resolve to the variable being
            // declared.
            MinoLix.ContractManager.IUserInfoService UserInfoSer = this.UserInfoSer();
            UserInfoSer.Load(userid, out  strDataXml, out  strErrMsg);
        }

        public void LoadEMSearchPersonalityConfig(string userid, out string strDataXml, out string strErrMsg)
        {
            MinoLix.ContractManager.IUserInfoService UserInfoSer = this.UserInfoSer();
            // Search personality settings load through the same service object as Load and are
            // keyed by the same user id.
            UserInfoSer.LoadEMSearchPersonalityConfig(userid, out  strDataXml, out  strErrMsg);
        }

        public void LoadPopedomOperate(string userid, out string strDataXml, out string strErrMsg)
        {
            MinoLix.ContractManager.IUserInfoService UserInfoSer = this.UserInfoSer();
            UserInfoSer.LoadPopedomOperate(userid, out  strDataXml, out  strErrMsg);
        }

        public void LoadSysEMPersonalityConfig(string userid, out string strDataXml, out string strErrMsg)
        {
            MinoLix.ContractManager.IUserInfoService UserInfoSer = this.UserInfoSer();
            UserInfoSer.LoadSysEMPersonalityConfig(userid, out  strDataXml, out  strErrMsg);
        }
    }
}
