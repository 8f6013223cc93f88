using System;
using System.Data;
using MinoLix.Common.EmException;
using MinoLix.DA.ROService.RegionServer;
using MinoLix.Util.Xml;

namespace MinoLix.BL.ROService.RegionServer
{
    /// <summary>
    /// Business layer of RegionService: the country, province and city lists of CiteRegionDAL as XML;
    /// each method catches every exception, logs it and returns false with the message in errMsg.
    /// </summary>
    public class Region
    {
        private CiteRegionDAL regionDal;

        public Region()
        {
            regionDal = new CiteRegionDAL();
        }

        public bool GetCountry(out string dataXml, out string errMsg)
        {
            return ToXml(() => regionDal.GetCountry(), out dataXml, out errMsg);
        }

        public bool GetProvince(string country, out string dataXml, out string errMsg)
        {
            return ToXml(() => regionDal.GetProvince(country), out dataXml, out errMsg);
        }

        public bool GetCityAndPost(string province, out string dataXml, out string errMsg)
        {
            return ToXml(() => regionDal.GetCityAndPost(province), out dataXml, out errMsg);
        }

        private static bool ToXml(Func<DataSet> query, out string dataXml, out string errMsg)
        {
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                dataXml = DSXmlConvertor.GetXmlFromDS(query());
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
    }
}
