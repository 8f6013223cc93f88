/*
 * Declares a RemObjects SDK service for cascading region lookups: countries, then the provinces of
 * a country, then the cities and postal data of a province.
 */
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.RegionServer
{
    public interface IRegionService : RemObjects.SDK.IROService
    {
        bool GetCountry(out string dataXml, out string errMsg);

        bool GetProvince(string country, out string dataXml, out string errMsg);

        bool GetCityAndPost(string province, out string dataXml, out string errMsg);
    }
}
