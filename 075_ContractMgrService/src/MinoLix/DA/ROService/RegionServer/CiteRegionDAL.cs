/*
 * Reads region lookup data from the country, province and city table for drop-down lists. It
 * returns countries, the provinces of a country, and the cities with postal codes of a province.
 * Each query is built with SqlUtil.GetSelSql and run through the inherited dataAccessIntf.
 */
namespace MinoLix.DA.ROService.RegionServer {
  using System.Data;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using System.Runtime.Remoting;
  using ContractMgrService.ROService.Common;
    using MinoLix.Util.Str;
    using MinoLix.DataBaseClient;
  
  public class CiteRegionDAL : DataAccessBase {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetCountry() {
      // Returns distinct country and province pairs, not a distinct list of countries, and passes
      // no parameters.
      string strSql = SqlUtil.GetSelSql("distinct 国家,省份", "国家省份城市表");
      return dataAccessIntf.GetDBDataSet(strSql, null);
    }

    /// <summary>
    /// 省份下拉菜单
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetProvince(string country)  {
      string strSql = SqlUtil.GetSelSql("distinct 国家,省份", "国家省份城市表", "国家=@country");
      // paraList is inherited and reused, so it is cleared first to drop parameters left from a
      // previous query.
      paraList.Clear();
      paraList.Add("@country", country);
      return dataAccessIntf.GetDBDataSet(strSql, paraList); 
    }

    /// <summary>
    /// 城市，邮编下拉菜单
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetCityAndPost(string province) 
    {
        string strSql = SqlUtil.GetSelSql("城市,邮政编码", "国家省份城市表", "省份=@province");
        paraList.Clear();
        paraList.Add("@province", province);
        return dataAccessIntf.GetDBDataSet(strSql, paraList);  
    }
  }
}
