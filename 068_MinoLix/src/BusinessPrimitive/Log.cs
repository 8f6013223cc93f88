/*
 * Wraps the remote log manager for querying and deleting system log records. A Log is built with a
 * search type, search way and language. Search and SearchSchema call the manager and, on success,
 * turn the returned entity string into the DataSet exposed by LogContent, then return the
 * manager's error text. operationlog reads a delete request from an XML document, runs one of
 * three private delete helpers, and returns the status string that helper leaves in the shared
 * returnValue field. Search takes its dates from XmlDoc, so that property has to be set before a
 * date-range search.
 */
using ContractMgrService.ROService;
using System;
using System.Web;
using System.Xml;
using System.Data;
using MinoLix.Util.Xml;


namespace BusinessPrimitive
{
    public class Log
    {
        #region 属性

        #region 查询方式
        private string searchWay;
        /// <summary>
        /// 查询方式
        /// </summary>
        public string SearchWay
        {
            get { return searchWay; }
            set { searchWay = value; }
        }
        #endregion

        #region 查询类型
        private string searchType;
        /// <summary>
        /// 查询类型
        /// </summary>
        public string SearchType
        {
            get { return searchType; }
            set { searchType = value; }
        }
        #endregion

        #region 开始日期
        /// <summary>
        /// Filled only by Search from XmlDoc and kept between calls. With XmlDoc null, a date
        /// search reuses the last values, or DateTime.MinValue on a new instance.
        /// </summary>
        private DateTime startDate;
        #endregion

        #region 截止日期
        private DateTime endDate;
        #endregion

        #region 日志内容
        /// <summary>
        /// Assigned only when a manager call reports success, so after a failed call LogContent
        /// still holds the earlier result, or null if no call has succeeded.
        /// </summary>
        private DataSet logContent;
        /// <summary>
        /// 日志内容
        /// </summary>
        public DataSet LogContent
        {
            get { return logContent; }
        }
        #endregion

        #region reVal 返回为xml字符串
        private string reVal;
        #endregion

        #region 返回值
        /// <summary>
        /// Written by every delete helper: the fixed code r_213 on success, otherwise "error"
        /// followed directly by the manager's message, so message X gives "errorX".
        /// </summary>
        private string returnValue;
        #endregion

        #region xml 对象 存储从客户端传送过来的Xml字符串
        private XmlDocument _xmldoc;
        /// <summary>
        /// xml 对象  存储从客户端传送过来的Xml字符串
        /// </summary>
        public XmlDocument XmlDoc
        {
            get { return _xmldoc; }
            set { _xmldoc = value; }
        }
        #endregion

        #region 语言
        /// <summary>
        /// 语言
        /// </summary>
        private string _Language;
        /// <summary>
        /// 语言
        /// </summary>
        public string lang
        {
            get { return _Language; }
            set { _Language = value; }
        }
        #endregion

        #region 合同接口对象
        /// <summary>
        /// Created once per instance and used by the delete helpers. Search and SearchSchema each
        /// create their own AccessROServer instead.
        /// </summary>
        private AccessROServer serverAcc;
        #endregion

        #endregion

        #region 初始化查询参数
        public Log(string searchType, string searchWay, string lang)
        {
            serverAcc = new AccessROServer();
            this.searchType = searchType;
            this.searchWay = searchWay;
            this.lang = lang;   //语言
        }
        #endregion

        #region 查询系统日志数据
        /// <summary>
        /// 查询系统日志数据
        /// </summary>
        /// <returns></returns>
        public string Search()
        {
            AccessROServer theServer = new AccessROServer();
            string Entity;
            string ErrMsg = "";
            // Only the exact text specificallyDate selects the date-range query. Any other value,
            // null included, is sent to GetLogByCategory as the category.
            if (SearchWay == "specificallyDate")
            {
                if (XmlDoc != null)
                {
                    // Convert.ToDateTime throws on unparseable text and nothing here catches it,
                    // so the exception reaches the caller of Search.
                    startDate = Convert.ToDateTime(MinoLix.Util.Xml.XmlOperator.GetInnerText(XmlDoc, "startDate"));
                    endDate = Convert.ToDateTime(MinoLix.Util.Xml.XmlOperator.GetInnerText(XmlDoc, "endDate"));
                }
                if (theServer.GetLogManager().GetLogByPeriod(SearchType, startDate, endDate, out Entity, out ErrMsg))
                {
                    logContent = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(Entity);
                }
            }
            else
            {
                if (theServer.GetLogManager().GetLogByCategory(SearchType, searchWay, out Entity, out ErrMsg))
                {
                    logContent = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(Entity);
                }
            }
            // ErrMsg holds whatever the manager wrote to its out parameter, whether or not the
            // call succeeded.
            return ErrMsg;
        }
        #endregion

        #region 得到日志表的架构
        public string SearchSchema()
        {
            AccessROServer theServer = new AccessROServer();
            string Entity;
            string ErrMsg = "";
            if (theServer.GetLogManager().GetLogSchema(SearchType, out Entity, out ErrMsg))
            {
                logContent = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(Entity);
            }
            return ErrMsg;
        }
        #endregion

        #region 用户角色日志操作
        /// <summary>
        /// 日志删除操作
        /// </summary>
        /// <param name="Document"></param>
        /// <returns></returns>
        public string operationlog(XmlDocument Document, HttpContext context)
        {
            HttpApplicationState application = context.Application;

            // The node operatorType selects the branch, and the text of the node deleteType is the
            // type handed to every helper.
            string deleteType = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "operatorType");
            string operatorType = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "deleteType");
            string ErrMsg = "";
            try
            {
                if (deleteType == "deleteSingle")
                {
                    // ErrMsg goes in by value, so the manager's message comes back only through
                    // returnValue, never through this local.
                    DeleteSingle(Document, operatorType, ErrMsg);
                }
                else
                {
                    string deleteCondition = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "deleteCondition");
                    // specificallyDate means delete by the startDate/endDate range. Any other
                    // condition text is passed unchanged to DeleteSearchLog.
                    if (deleteCondition == "specificallyDate")
                    {
                        SpecificallyDate(Document, operatorType, ErrMsg);
                    }
                    else
                    {
                        DeleteAllRecord(operatorType, ErrMsg, deleteCondition);
                    }
                }
                // returnValue was just set by whichever helper ran, so this copies the current
                // call's status.
                reVal = returnValue;
            }
            catch (Exception error)
            {
                // Any exception, such as a bad date in SpecificallyDate or a failing service call,
                // is returned as its message text instead of a status code.
                reVal = error.Message;
            }
            return reVal;
        }
        #endregion

        #region 删除数据表中的所有记录
        /// <summary>
        /// 删除数据表中的所有记录
        /// </summary>
        /// <param name="deleteType"></param>
        /// <param name="ErrMsg"></param>
        /// <param name="deleteCondition"></param>
        private void DeleteAllRecord(string deleteType, string ErrMsg, string deleteCondition)
        {
            if (serverAcc.GetLogManager().DeleteSearchLog(deleteType, deleteCondition, out ErrMsg))
            {
                returnValue = "r_213";
            }
            else
            {
                returnValue = "error" + ErrMsg;
            }
        }
        #endregion

        #region 特指日期时间段来删除某条记录
        /// <summary>
        /// 特指日期时间段来删除某条记录
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="deleteType"></param>
        /// <param name="ErrMsg"></param>
        private void SpecificallyDate(XmlDocument Document, string deleteType, string ErrMsg)
        {
            // These locals hide the startDate and endDate fields, so a delete never changes the
            // dates Search uses.
            DateTime startDate = Convert.ToDateTime(MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "startDate"));
            DateTime endDate = Convert.ToDateTime(MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "endDate"));
            if (serverAcc.GetLogManager().DeleteLogByPeriod(deleteType, startDate, endDate, out ErrMsg))
            {
                returnValue = "r_213";
            }
            else
            {
                returnValue = "error" + ErrMsg;
            }
        }
        #endregion

        #region 删除当条记录
        /// <summary>
        /// 删除当条记录
        /// </summary>
        /// <param name="Document"></param>
        /// <param name="deleteType"></param>
        /// <param name="ErrMsg"></param>
        private void DeleteSingle(XmlDocument Document, string deleteType, string ErrMsg)
        {
            // The record key is read from the ID node and passed on as is, with no check that it
            // is present.
            string UserLogID = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "ID");
            if (serverAcc.GetLogManager().DeleteSingleLog(deleteType, UserLogID, out ErrMsg))
            {
                returnValue = "r_213";
            }
            else
            {
                returnValue = "error" + ErrMsg;
            }
        }
        #endregion
    }
}
