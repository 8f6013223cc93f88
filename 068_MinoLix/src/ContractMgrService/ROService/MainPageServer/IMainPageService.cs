using RemObjects.SDK.Server;


namespace ContractMgrService.ROService.MainPageServer
{
    /// <summary>
    /// Menus and login user information for the main page.
    /// </summary>
    public interface IMainPageService : RemObjects.SDK.IROService
    {
        bool GetMenuList(out string dataXml, out string errMsg);

        bool GetAdminModuleList(out string dataXml, out string errMsg);

        /// <summary>
        /// userCode is the key of the user table.
        /// </summary>
        bool GetCurrentLoginUserInfo(string userCode, out string dataXml, out string errMsg);//用户表主键
        
        /// <summary>
        /// 获取所有正在使用系统的用户
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetAllLoginUsers(out string dataXml, out string errMsg);

        /// <summary>
        /// 获取登录用户名称，部门名称，岗位名称
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetPostInfo(string userID, out string dataXml, out string errMsg);
    }
}
