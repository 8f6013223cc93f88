using RemObjects.SDK.Server;
using System;

namespace EMServiceDEV.GeneralService
{
    /// <summary>
    /// System log queries and deletion.
    /// </summary>
    public partial interface ILogManagerRem : RemObjects.SDK.IROService
    {
        /// <summary>
        /// 获取系统日志记录信息,不是日断点的
        /// </summary>
        /// <param name="searchType"></param>
        /// <param name="outXml"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        bool GetLogByCategory(string searchType, string searchWay, out string outXml, out string ErrMsg);

        /// <summary>
        /// 获取系统日志记录信息,对应日断点的
        /// </summary>
        /// <param name="searchType"></param>
        /// <param name="outXml"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        bool GetLogByPeriod(string searchType, DateTime startDate, DateTime endDate, out string outXml, out string ErrMsg);

        /// <summary>
        /// 获取日志模式
        /// </summary>
        /// <param name="searchType"></param>
        /// <param name="outXml"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        bool GetLogSchema(string searchType, out string outXml, out string ErrMsg);

        /// <summary>
        /// 单个删除日志记录
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        bool DeleteSingleLog(string deleteType, string ID, out string ErrMsg);

        /// <summary>
        /// 多条删除日志记录
        /// </summary>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        bool DeleteSearchLog(string deleteType, string deleteCondition, out string ErrMsg);

        /// <summary>
        /// Deletes log records from startDate to endDate for deleteType.
        /// </summary>
        bool DeleteLogByPeriod(string deleteType, DateTime startDate, DateTime endDate, out string ErrMsg);
    }
}
