/*
 * Turns expert data from RandomChooseExpertDAL into XML strings for callers. Each method converts
 * the DAL's DataSet with DSXmlConvertor and returns true. Any exception is caught and returns
 * false, leaving dataXml empty and putting the full exception text, stack trace included, in
 * errMsg.
 */
using System;

namespace MinoLix.BL.ROService.RandomChooseExpert
{
    using System.Data;
    using MinoLix.DA.ROService;
    using MinoLix.Util.Xml;

    public class RandomChooseExpertManager
    {
        private RandomChooseExpertDAL rce;

        public bool GetExpertByGroup(out string dataXml, out string errMsg)
        {
            bool ok = true;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                dataXml = DSXmlConvertor.GetXmlFromDS(rce.GetExpertByGroup());
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                ok = false;
            }

            return ok;
        }

        public bool GetExpertList(out string dataXml, out string errMsg)
        {
            bool ok = true;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                dataXml = DSXmlConvertor.GetXmlFromDS(rce.GetExpertList());
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                ok = false;
            }

            return ok;
        }

        public RandomChooseExpertManager()
            : base()
        {
            // Creating the DAL here lets every method use rce without a null check.
            rce = new RandomChooseExpertDAL();
        }
    }
}
