/*
 * Declares a RemObjects SDK service for a user's personality configuration. It reads selected
 * fields by name, and updates, deletes or inserts the configuration passed as an XML string.
 */
using RemObjects.SDK.Server;


namespace ContractMgrService.ROService.PersonalityConfigServer
{
    public interface IPersonalityConfigService : RemObjects.SDK.IROService
    {
        bool GetPersonalityConfig(string userID, string fieldsNames, out string dataXml, out string errMsg);

        /// <summary>
        /// Update and Insert take identical arguments, so which one a caller picks depends on
        /// whether the user already has the item.
        /// </summary>
        bool UpdatePersonalityConfig(string userID, string xml, out string errMsg);

        bool DeletePersonalityConfig(string userID, out string errMsg);
        
        /// <summary>
        /// 插入个性化配置数据，在未配置此个性化项的新增用户插入配置信息时
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="xml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool InsertPersonalityConfig(string userID, string xml, out string errMsg);
    }
}
