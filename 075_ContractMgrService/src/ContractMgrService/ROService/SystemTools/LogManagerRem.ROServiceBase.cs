using System;
using RemObjects.SDK.Server;
using MinoLix.EMData;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.ROService.SystemTools
{
    /// <summary>
    /// 日志管理服务
    /// </summary>
    [Invoker(typeof(LogManagerRem_Invoker))]
    [Activator(typeof(LogManagerRem_Activator))]
    public class LogManagerRem : ROServiceBase, ILogManagerRem
    {
        /// <summary>
        /// 取指定类型的日志
        /// </summary>
        /// <param name="searchType">查询类型</param>
        /// <param name="searchWay">查询方法</param>
        /// <param name="outXml">输出XML</param>
        /// <param name="errMsg">输出错误信息</param>
        /// <returns></returns>
        public virtual bool GetLogByCategory(string searchType, string searchWay, out string outXml, out string errMsg)
        {
            //声明返回值
            bool ret = false;
            //声明XML结果集变量
            outXml = string.Empty;
            //声明错误信息
            errMsg = string.Empty;
            
            LogDAO logDAO = new LogDAO();
            ret = logDAO.GetLogByCategory(searchType, searchWay, out outXml, out errMsg);

            return ret;
        }

        /// <summary>
        /// 按时间段取得日志
        /// </summary>
        /// <param name="searchType">查询类型</param>
        /// <param name="startDate">查询开始日期</param>
        /// <param name="endDate">查询结束日期</param>
        /// <param name="outXml">输出XML</param>
        /// <param name="errMsg">输出错误信息</param>
        /// <returns></returns>
        public virtual bool GetLogByPeriod(string searchType, DateTime startDate, DateTime endDate, out string outXml, out string errMsg)
        {
            //声明返回值
            bool ret = false;
            //声明XML结果集变量
            outXml = string.Empty;
            //声明错误信息
            errMsg = string.Empty;
            
            LogDAO logDAO = new LogDAO();
            ret = logDAO.GetLogByPeriod(searchType, startDate, endDate, out outXml, out errMsg);

            return ret;
        }

        /// <summary>
        /// 取得日志结构
        /// </summary>
        /// <param name="searchType">查询类型</param>
        /// <param name="outXml">输出XML</param>
        /// <param name="errMsg">输出错误信息</param>
        /// <returns></returns>
        public virtual bool GetLogSchema(string searchType, out string outXml, out string errMsg)
        {
            //声明返回值
            bool ret = false;
            //声明XML结果集变量
            outXml = string.Empty;
            //声明错误信息
            errMsg = string.Empty;
            
            LogDAO logDAO = new LogDAO();
            ret = logDAO.GetLogSchema(searchType, out outXml, out errMsg);

            return ret;
        }

        /// <summary>
        /// 将日志侥处理状态
        /// 称为已处理
        /// </summary>
        /// <param name="deleteType">删除类型</param>
        /// <param name="ID">日志ID</param>
        /// <param name="errMsg">输出错误信息</param>
        /// <returns></returns>
        public virtual bool DeleteSingleLog( string deleteType, string ID, out string errMsg)
        {
            //声明返回值
            bool ret = false;
            //声明错误信息
            errMsg = string.Empty;
            
            LogDAO logDAO = new LogDAO();
            ret = logDAO.DeleteSingleLog(deleteType, ID, out errMsg);

            return ret;
        }

        /// <summary>
        /// 将日志改为已处理
        /// 称为删除
        /// </summary>
        /// <param name="deleteType">删除类型</param>
        /// <param name="deleteCondition">删除条件</param>
        /// <param name="errMsg">输出错误信息</param>
        /// <returns></returns>
        public virtual bool DeleteSearchLog(string deleteType, string deleteCondition, out string errMsg)
        {
            //声明返回值
            bool ret = false;
            //声明错误信息
            errMsg = string.Empty;
            
            LogDAO logDAO = new LogDAO();
            ret = logDAO.DeleteSearchLog(deleteType, deleteCondition, out errMsg);

            return ret;
        }

        /// <summary>
        /// 将指定日期段的日志处理
        /// 称为已处理
        /// </summary>
        /// <param name="deleteType">删除类型</param>
        /// <param name="startDate">删除开始日期</param>
        /// <param name="endDate">删除结束日期</param>
        /// <param name="errMsg">输出错误信息</param>
        /// <returns></returns>
        public virtual bool DeleteLogByPeriod( string deleteType, DateTime startDate, DateTime endDate, out string errMsg)
        {
            //声明返回值
            bool ret = false;
            //声明错误信息
            errMsg = string.Empty;
            
            LogDAO logDAO = new LogDAO();
            ret = logDAO.DeleteLogByPeriod(deleteType, startDate, endDate, out errMsg);

            return ret;
        }
    }
}
