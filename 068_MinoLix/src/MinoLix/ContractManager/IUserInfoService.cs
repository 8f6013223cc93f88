using RemObjects.SDK;

namespace MinoLix.ContractManager
{
    /// <summary>
    /// The user's settings read from the server (UserInfoService on the server, UserInfoService_Proxy on the client).
    /// </summary>
    public interface IUserInfoService : IROService
    {
        void Load(string userID, out string dataXml, out string errMsg);
        void LoadPopedomOperate(string userID, out string dataXml, out string errMsg);
        void LoadSysEMPersonalityConfig(string userID, out string dataXml, out string errMsg);
        void LoadEMSearchPersonalityConfig(string userID, out string dataXml, out string errMsg);
    }
}
