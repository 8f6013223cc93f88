/*
 * Queries and deletes system usage and login logs and reports each outcome as a success flag, with
 * XML data or error text in out parameters, over one LogManagerDAO made in the constructor. Every
 * public method wraps its DAO work in try/catch and turns an exception into its message in errMsg
 * and a false result. The named-range methods first map the type code to a table and ordering
 * column and then pick a DAO call by keyword through private helpers. The period and schema
 * methods pass the type code to the DAO unchanged. Delete counts go through Tool.GetRetVal to
 * become the returned flag.
 */
using System;
using System.Data;
using MinoLix.BL.ROService.LogManagerServer;
using MinoLix.DA.ROService.SysTool.LogManager;
using MinoLix.Util.Xml;
using System.Runtime.CompilerServices;

namespace MinoLix.BL.ROService.LogManagerServer
{
    /*
     * 文件描述：日志管理服务类
     */
    public class LogManager
    {
        /// <summary>
        /// Used by every method; it is created once per LogManager, so instances do not share a
        /// DAO.
        /// </summary>
        private LogManagerDAO logMgrDao;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogManager()
        {
            logMgrDao = new LogManagerDAO();
        }

        /// <summary>
        /// 根据操作类型、查询范围获取日志
        /// </summary>
        /// <param name="searchType">查询类型：1 系统使用日志 2 系统登录日志</param>
        /// <param name="searchWay">查询方式:nowMonth 本月，nowWeek 本周 ，nowDay 当天 beforeWeek 一周前，beforeMonth 一月前</param>
        /// 输出参数
        /// <param name="dataXml">log日志数据集xml</param>
        /// <param name="errMsg">发生异常时的错误信息</param>
        /// <returns>成功TRUE 失败FALSE</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetLog(string searchType, string searchWay, out string dataXml, out string errMsg)
        {
            bool isSuccess = false;
            // Out parameters get empty defaults before the try, so on failure dataXml stays "" and
            // only errMsg carries information.
            dataXml = "";
            errMsg = "";
            try {
                // An unknown searchWay makes the helper return null, and that null DataSet is
                // handed to GetXmlFromDS as is.
                DataSet ds = GetLog(searchType, searchWay);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                isSuccess = false;
                // The exception message is the only error detail returned; the exception itself is
                // not rethrown.
                errMsg = ex.Message;
            }
            return isSuccess;
        }

        /// <summary>
        /// 根据操作类型、查询范围获取日志
        /// </summary>
        /// <param name="searchType">查询类型：1 系统使用日志 2 系统登录日志</param>
        /// <param name="searchWay">查询方式:nowMonth 本月，nowWeek 本周 ，nowDay 当天 beforeWeek 一周前，beforeMonth 一月前</param>
        /// 输出参数
        /// <returns>log日志数据集</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataSet GetLog(string searchType, string searchWay)
        {
            DataSet ds = null;

            // Any searchType other than "1", including null, selects VisistSysRecord ordered by
            // 登录时间. For example "2" and "3" give the same query.
            string tableName = searchType == "1" ? "VisistPageRecord" : "VisistSysRecord";
            string orderField = searchType == "1" ? "进入时间" : "登录时间";
            // Keywords must match exactly and are case-sensitive. An unmatched or null value falls
            // to default and leaves ds null, with no error raised here.
            switch (searchWay)
            {
                case "nowMonth":
                    ds = logMgrDao.GetLogByNowMonth(tableName, orderField);
                    break;
                case "nowWeek":
                    ds = logMgrDao.GetLogByNowWeek(tableName, orderField);
                    break;
                case "nowDay":
                    ds = logMgrDao.GetLogByNowDay(tableName, orderField);
                    break;
                case "beforeWeek":
                    ds = logMgrDao.GetLogByBeforeWeek(tableName, orderField);
                    break;
                case "beforeMonth":
                    ds = logMgrDao.GetLogByBeforeMonth(tableName, orderField);
                    break;
                default:
                    break;
            }  
            return ds;
        }

        /// <summary>
        /// 根据操作类型、查询范围获取日志
        /// </summary>
        /// <param name="searchType">查询类型：1 系统使用日志 2 系统登录日志</param>
        /// 输出参数
        /// <param name="outXml">log日志数据集xml</param>
        /// <param name="errMsg">发生异常时的错误信息</param>
        /// <returns>成功TRUE 失败FALSE</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetLogByPeriod(string searchType, DateTime startDate, DateTime endDate, out string outXml, out string errMsg)
        {
            bool result = false;
            outXml = "";
            errMsg = "";
            try
            {
                // Unlike GetLog, the type code is not mapped to a table here; the DAO receives it
                // with both date bounds.
                DataSet ds = logMgrDao.GetLog(searchType, startDate, endDate);
                outXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (Exception ex)
            {
                // result keeps its initial false when the DAO or XML conversion throws.
                errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 根据操作类型获取日志
        /// </summary>
        /// <param name="searchType">查询类型：1 系统使用日志 2 系统登录日志</param>
        /// 输出参数
        /// <param name="outXml">log日志数据集xml</param>
        /// <param name="errMsg">发生异常时的错误信息</param>
        /// <returns>成功TRUE 失败FALSE</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetLogSchema(string searchType, out string outXml, out string errMsg)
        {
            bool isSuccess = false;
            outXml = "";
            errMsg = "";
            try
            {
                // Uses the single-argument DAO GetLog, which takes only the type code and no
                // range.
                DataSet ds = logMgrDao.GetLog(searchType);
                outXml = DSXmlConvertor.GetXmlFromDS(ds);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return isSuccess;
        }

        /// <summary>
        /// 删除单日志
        /// </summary>
        /// <param name="deleteType">查询类型：1 系统使用日志 2 系统登录日志</param>
        /// <param name="ID">唯一ID</param>
        /// <param name="errMsg">发生异常时的错误信息</param>
        /// <returns>成功TRUE 失败FALSE</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DelSingleLog(string deleteType, string ID, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // The DAO returns an integer, treated as the number of affected rows.
                int retVal = logMgrDao.DeleteSingleLog( deleteType, ID);
                result = ContractMgrService.Tools.Tool.GetRetVal(retVal);
                // A count of zero or less is reported as a missing record in errMsg, whatever
                // GetRetVal returns for it.
                if (retVal <= 0)
                {
                    errMsg = "该条记录不存在";
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 根据操作类型、查询范围删除日志
        /// </summary>
        /// <param name="deleteType">查询类型：1 系统使用日志 2 系统登录日志</param>
        /// <param name="deleteCondition">查询方式 nowMonth 本月，nowWeek 本周 ，nowDay 当天 beforeWeek 一周前，beforeMonth 一月前</param>
        /// <param name="errMsg">发生异常时的错误信息</param>
        /// <returns>成功TRUE 失败FALSE</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DelLogByCondition(string deleteType, string deleteCondition, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // Exceptions from the private helper, including DAO failures, are caught here and
                // returned as errMsg.
                result = DeleteSearchLog(deleteType, deleteCondition);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 根据日志类型、查询条件删除日志
        /// </summary>
        /// <param name="deleteType">查询日志类型：1 系统使用日志 2 系统登录日志</param>
        /// <param name="deleteCondition">查询方式 nowMonth 本月，nowWeek 本周 ，nowDay 当天 beforeWeek 一周前，beforeMonth 一月前</param>
        /// <returns>true为成功，false为失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DeleteSearchLog(string deleteType, string deleteCondition)
        {
            bool result = false;
            int retVal = 0;
            // Same type mapping as the query helper: "1" selects the page-visit table, anything
            // else the login table.
            string tableName = deleteType == "1" ? "VisistPageRecord" : "VisistSysRecord";
            string orderField = deleteType == "1" ? "进入时间" : "登录时间";
            // An unknown condition leaves retVal at 0, so GetRetVal gets the same value as a
            // delete that removed nothing.
            switch (deleteCondition)
            {
                case "nowMonth":
                    retVal = logMgrDao.DeleteLogByNowMonth(tableName, orderField);
                    break;
                case "nowWeek":
                    retVal = logMgrDao.DeleteLogByNowWeek(tableName, orderField);
                    break;
                case "nowDay":
                    retVal = logMgrDao.DeleteLogByNowDay(tableName, orderField);
                    break;
                case "beforeWeek":
                    retVal = logMgrDao.DeleteLogByBeforeWeek(tableName, orderField);
                    break;
                case "beforeMonth":
                    retVal = logMgrDao.DeleteLogByBeforeMonth(tableName, orderField);
                    break;
                default:
                    break;
            }
            // The helper only converts the count; any error text comes from the exception handler
            // in the caller.
            result = ContractMgrService.Tools.Tool.GetRetVal(retVal);
            return result;
        }

        /// <summary>
        /// 删除日志
        /// </summary>
        /// <param name="deleteType">操作类型</param>
        /// <param name="startDate">选择开始时间</param>
        /// <param name="endDate">选择结束时间</param>
        /// <param name="errMsg">发生异常时的错误信息</param>
        /// <returns>成功TRUE 失败FALSE</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DelLogByPeriod(string deleteType, DateTime startDate, DateTime endDate, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // The type code goes to the DAO unmapped, as in GetLogByPeriod, and a zero count
                // gets no "record not found" message here.
                int retVal = logMgrDao.DeleteLogByPeriod(deleteType, startDate, endDate);
                result = ContractMgrService.Tools.Tool.GetRetVal(retVal);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                result = false;
            }
            return result;
        }
    }
}
