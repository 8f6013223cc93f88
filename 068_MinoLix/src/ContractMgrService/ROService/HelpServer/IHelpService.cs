/*
 * Declares a RemObjects SDK service that combines online-employee listing and removal with
 * maintenance of postal records. A postal record holds country, province, city, postal code, phone
 * code and a check flag. The service also offers province, city and search lookups.
 */
using RemObjects.SDK.Server;



namespace ContractMgrService.ROService.HelpServer
{
    public interface IHelpService : RemObjects.SDK.IROService
    {
        bool GetOnLineEmployee(out string dataXml, out string errMsg);

        bool DeleteOnLineEmployee(string userId, out string errMsg);

        bool AddPost(string country, string province, string city, string postalcode, string phoneCode, bool checkFlag, out string errMsg);

        bool GetPostById(int ID, out string dataXml, out string errMsg);

        bool DeletePostById(int ID, out string errMsg);

        bool UpdatePostById(int ID, string country, string province, string city, string postalcode, string phoneCode, bool checkFlag, out string errMsg);

        bool GetProvinceItems(out string dataXml, out string errMsg);

        bool GetPost(string searchWay, string searchType, string searchValue, out string dataXml, out string errMsg);

        bool GetPostOrderById(out string dataXml, out string errMsg);

        bool GetProvinceOrCityInfo(string currentField, string country, string province, out string dataXml, out string errMsg);

        /// <summary>
        /// UpdateCheck is the only method here without an errMsg out parameter, so its bool result
        /// is the sole outcome a caller receives.
        /// </summary>
        bool UpdateCheck(int id);

        /// <summary>
        /// The duplicate check takes country, province and city, but not the postal code.
        /// </summary>
        bool CheckedExistPost(string country, string province, string city, out string errMsg);

    }
}
