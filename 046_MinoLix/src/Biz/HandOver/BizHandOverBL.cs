/*
 * Wraps the hand-over data-access object so that callers get results as strings with a success
 * flag instead of exceptions. Each public method first resets outStr and ErrMsg to empty strings.
 * It then asks BizHandOverDAO for a DataSet, or a ready string, and serializes any DataSet to XML
 * through DSXmlConvertor before returning true. Any exception is logged and turned into a message
 * by ExceptionHandler, and the method returns false. Because outStr is assigned in one statement
 * after the work succeeds, it is always empty on failure.
 */
using System;
using System.Data;
using MinoLix.Common.EmException;
using MinoLix.DA;
using MinoLix.Util.Xml;
using MinoLix.Biz.HandOver;

namespace MinoLix.Biz.HandOver
{
    public class BizHandOverBL
    {
        /// <summary>
        /// Created once per instance in the constructor and shared by every query method; none of
        /// them replaces it.
        /// </summary>
        private BizHandOverDAO BizHandOverDBA;

        public BizHandOverBL()
        {
            BizHandOverDBA =  new BizHandOverDAO();
        }

        /// <summary>
        /// 根据GNID获取岗位交接班信息
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="outStr"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool GetBizHandOverInfoByGNID(int GNID, out string outStr, out string ErrMsg)
        {
            // Starts false so that every exception path returns false; only a completed DAO call
            // and conversion set it to true.
            bool bResult = false;
            outStr = "";
            ErrMsg = "";
            try
            {
                // A failure in the XML conversion is caught the same way as a DAO failure, so
                // outStr stays empty and ErrMsg carries the logged message.
                outStr = DSXmlConvertor.GetXmlFromDS(BizHandOverDBA.GetBizHandOverInfoByGNID(GNID));
                
                bResult = true;
            }
            catch (Exception e)
            {
                ErrMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return bResult;
        }

        /// <summary>
        /// 根据ID获取岗位交接班详细信息
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="outStr"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool GetDetailBizHandOverInfoByID(int ID, out string outStr, out string ErrMsg)
        {
            bool bResult = false;
            outStr = "";
            ErrMsg = "";
            try
            {
                // Unlike the other queries, the DAO already returns a string here, and it is
                // passed back without any DataSet-to-XML conversion.
                outStr = BizHandOverDBA.GetDetailBizHandOverInfoByID(ID);
            
                bResult = true;
            }
            catch (Exception e)
            {
                ErrMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return bResult;
        }

        /// <summary>
        /// 通过日期获取岗位交接班信息
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="date"></param>
        /// <param name="outStr"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool GetBizHandOverInfoByDate(int GNID, DateTime date, out string outStr, out string ErrMsg)
        {
            bool bResult = false;
            outStr = "";
            ErrMsg = "";
            try
            {
                outStr = DSXmlConvertor.GetXmlFromDS(BizHandOverDBA.GetBizHandOverInfoByDate(GNID, date));
                bResult = true;
            }
            catch (Exception e)
            {
                ErrMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return bResult;
        }

        /// <summary>
        /// 通过日期段获取岗位交接班信息
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="outStr"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool GetBizHandOverInfoByPeriod(int GNID, DateTime BeginDate, DateTime EndDate, out string outStr, out string ErrMsg)
        {
            bool bResult = false;
            outStr = "";
            ErrMsg = "";
            try
            {
                // Calls the DAO's date overload that takes a begin and an end date; the order of
                // the two dates is not checked here.
                DataSet ds = BizHandOverDBA.GetBizHandOverInfoByDate(GNID, BeginDate, EndDate);
                outStr = DSXmlConvertor.GetXmlFromDS(ds);
            
                bResult = true;
            }
            catch (Exception e)
            {
                ErrMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return bResult;
        }

        /// <summary>
        /// 根据制挂人查询岗位交接班情况
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="UserID"></param>
        /// <param name="outStr"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool GetBizHandOverInfoByBracer(int GNID, string UserID, out string outStr, out string ErrMsg)
        {
            bool bResult = false;
            outStr = "";
            ErrMsg = "";
            try
            {
                // UserID is handed to the DAO unchanged, whether it is null or empty.
                DataSet ds = BizHandOverDBA.GetBizHandOverInfoByBracer(GNID, UserID);
                outStr = DSXmlConvertor.GetXmlFromDS(ds);

                bResult = true;
            }
            catch (Exception e)
            {
                ErrMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return bResult;
        }


    }
}
