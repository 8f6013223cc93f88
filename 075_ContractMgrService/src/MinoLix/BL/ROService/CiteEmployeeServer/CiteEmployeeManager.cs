/*
 * Fetches department, post and cited-employee data through CiteEmployeeDAL and returns each result
 * as DataSet XML. The three methods share one pattern. Each clears its out strings, calls the DAL
 * inside try, converts the DataSet with DSXmlConvertor and reports true. Any exception goes to
 * ExceptionHandler, which logs it and supplies errMsg; the method then returns false with dataXml
 * empty.
 */
using System;
using System.Data;
using MinoLix.DA.ROService.CiteEmployee;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;

namespace MinoLix.BL.ROService.CiteEmployeeServer
{
    public class CiteEmployeeManager
    {
        private CiteEmployeeDAL citeEmployeeDal;

        public CiteEmployeeManager()
        {
            citeEmployeeDal = new CiteEmployeeDAL();		
        }

        public bool GetDepartment(out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                DataSet dataInfo = citeEmployeeDal.GetDepartment();
                dataXml = DSXmlConvertor.GetXmlFromDS(dataInfo);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                // dataXml was cleared before the try and is only assigned after a successful
                // conversion, so a failure returns it empty.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool GetAblePost(out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                DataSet dataInfo = citeEmployeeDal.GetAblePost();
                dataXml = DSXmlConvertor.GetXmlFromDS(dataInfo);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        
        public bool GetCitedEmployeeInfo(string outFieldList, string conditionXml, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                // A null or empty conditionXml skips the DAL call: the method still returns true,
                // with dataXml left empty.
                if (!string.IsNullOrEmpty(conditionXml))
                {
                    // The condition XML is parsed into a DataSet before the DAL sees it. Malformed
                    // XML throws here and ends in the catch with false.
                    DataSet conditionDataSet = DSXmlConvertor.GetDSFromXml(conditionXml);
                    // outFieldList goes to the DAL unchanged to choose the output columns.
                    DataSet dataInfo = citeEmployeeDal.GetCitedEmployeeInfo(outFieldList, conditionDataSet);
                    dataXml = DSXmlConvertor.GetXmlFromDS(dataInfo);
                }

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }
    }
}
