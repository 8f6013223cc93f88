using MinoLix.BL.ROService.RegionServer;

/// <summary>
/// Each call goes through GetRegionService, inherited from AccessROServer, so no service reference
/// is held between calls.
/// </summary>
public class Region_Ser : AccessROServer
{

    MinoLix.BL.ROService.RegionServer.IRegionService RegionSer
    {
        get
        {
            return GetRegionService();
        }
    }
    /// <summary>
    ///  获取国家
    /// </summary>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetCountry(out string dataXml, out string errMsg)
    {
        // True on success; errMsg carries the failure text and dataXml the result.
        return RegionSer.GetCountry(out dataXml,out errMsg);

    }
    /// <summary>
    /// 获取省
    /// </summary>
    /// <param name="country"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetProvince(string country, out string dataXml, out string errMsg)
    {
        // Only provinces of the given country are returned, so call GetCountry first to get a
        // valid value.
        return RegionSer.GetProvince(country,out dataXml,out errMsg);
    }

    /// <summary>
    /// 获取市名和邮编
    /// </summary>
    /// <param name="province"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetCityAndPost(string province, out string dataXml, out string errMsg)
    {
        // The province value is expected to come from GetProvince.
        return RegionSer.GetCityAndPost(province,out dataXml,out errMsg);
    
    }
}
